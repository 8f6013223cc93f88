/*
 * Tests the entity library through TestContract, whose fields are mapped to columns of the 合同
 * table. Sets are read from DataSets by Field names, and Update first selects the row by the
 * backed-up key and then either modifies it or adds a new one. Delete and XML transport are tested
 * for their key handling, along with queries over a set, export to a DataSet, and dynamic
 * entities. InMemoryDataAccess records each query, update and command, and it answers queries from
 * the DataSets queued in Answers in order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using MinoLix.Tests.Fakes;
using Mirono.DEO;
using Mirono.DEO.Typed;
using Mirono.DEO.Untyped;
using Xunit;

namespace MinoLix.Tests.Entity
{
    public class EntityTests
    {
        /// <summary>
        /// A fixed date, used as the second part of TestContract's key.
        /// </summary>
        static readonly DateTime Signed = new DateTime(2024, 3, 1);

        // A result table as the database gives it: columns named as the Field attributes, the key
        // as bigint, and a column no property maps.
        static DataSet ContractTable(params object[][] rows)
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add("合同");
            // The key column is bigint while ContractId is int, so values are converted both when
            // read and when written back, which is why 8L is expected later.
            t.Columns.Add("合同编号", typeof(long));
            t.Columns.Add("签订日期", typeof(DateTime));
            t.Columns.Add("合同名称", typeof(string));
            t.Columns.Add("已审批", typeof(bool));
            t.Columns.Add("备注", typeof(string));
            foreach (object[] row in rows)
                t.Rows.Add(row);
            // AcceptChanges leaves every row Unchanged, so the Modified or Added state checked
            // later comes only from the entity's write.
            ds.AcceptChanges();
            return ds;
        }

        [Fact]
        public void EntitySetReadsEachRowThroughTheFieldNames()
        {
            // The second row has NULL for both the date and the title.
            EntitySet<TestContract> es = new EntitySet<TestContract>(ContractTable(
                new object[] { 1L, Signed, "采购合同", true, "x" },
                new object[] { 2L, DBNull.Value, DBNull.Value, false, "y" }));

            Assert.Equal(2, es.Items.Count);
            Assert.Equal(1, es[0].ContractId);
            Assert.Equal(Signed, es[0].SignDate);
            Assert.Equal("采购合同", es[0].Title);
            Assert.True(es[0].Approved);
            // Note has no Field attribute, so the 备注 value "x" is ignored.
            Assert.Null(es[0].Note);
            // NULL keeps the property's default
            Assert.Null(es[1].Title);
            Assert.Equal(DateTime.MinValue, es[1].SignDate);
        }

        [Fact]
        public void UpdateFindsTheRowByTheBackedUpKeyAndWritesTheFieldsBack()
        {
            TestContract c = new TestContract();
            c.ContractId = 7;
            c.SignDate = Signed;
            c.Title = "旧";
            // Stores 7 and Signed as the key that Update searches by, so the row is still found
            // after ContractId is changed to 8.
            c.BackupPrimaryKeyValues();
            c.ContractId = 8;
            c.Title = "新";
            c.Approved = true;

            InMemoryDataAccess db = new InMemoryDataAccess();
            // What the SELECT returns. Its 备注 value must survive, since no property writes that
            // column.
            db.Answers.Enqueue(ContractTable(new object[] { 7L, Signed, "旧", false, "保留" }));
            c.Update(db);

            // The key values come from the backup: 7, not the current 8.
            Assert.Equal("SELECT * FROM 合同 WHERE 合同编号=@spk0 AND 签订日期=@spk1", Assert.Single(db.Queried).Key);
            Assert.Equal(7, db.Queried[0].Value[0].EMParamValue);
            DataTable written = db.Updates[0];
            Assert.Equal(1, written.Rows.Count);
            Assert.Equal(8L, written.Rows[0]["合同编号"]);
            Assert.Equal("新", written.Rows[0]["合同名称"]);
            Assert.Equal(true, written.Rows[0]["已审批"]);
            Assert.Equal("保留", written.Rows[0]["备注"]);
            // Modified rather than Added, because the existing row was changed in place.
            Assert.Equal(DataRowState.Modified, written.Rows[0].RowState);
        }

        [Fact]
        public void UpdateAddsARowWhenNoneHasTheKey()
        {
            TestContract c = new TestContract();
            c.ContractId = 9;
            c.SignDate = Signed;
            c.Title = "新增";

            InMemoryDataAccess db = new InMemoryDataAccess();
            // An empty answer means no row has the key, so Update adds one.
            db.Answers.Enqueue(ContractTable());
            c.Update(db);

            Assert.Single(db.Queried);
            DataTable written = db.Updates[0];
            Assert.Equal(1, written.Rows.Count);
            Assert.Equal(DataRowState.Added, written.Rows[0].RowState);
            Assert.Equal(9L, written.Rows[0]["合同编号"]);
            Assert.Equal("新增", written.Rows[0]["合同名称"]);
        }

        [Fact]
        public void DeleteSendsTheKeysAsParametersAndAnUnsetDateAsNull()
        {
            // With no backup, the current key values are used, and SignDate stays
            // DateTime.MinValue.
            TestContract c = new TestContract();
            c.ContractId = 5;

            InMemoryDataAccess db = new InMemoryDataAccess();
            c.Delete(db);

            Assert.Equal("DELETE FROM 合同 WHERE 合同编号=@dpk0 AND 签订日期=@dpk1", db.Executed[0].Key);
            Assert.Equal("@dpk0", db.Executed[0].Value[0].EMParamName);
            Assert.Equal(5, db.Executed[0].Value[0].EMParamValue);
            // The unset date, DateTime.MinValue, is sent as DBNull.
            Assert.Equal(DBNull.Value, db.Executed[0].Value[1].EMParamValue);
        }

        [Fact]
        public void XmlRoundTripKeepsTheValuesAndTheBackedUpKey()
        {
            TestContract sent = new TestContract();
            sent.ContractId = 7;
            sent.SignDate = Signed;
            sent.BackupPrimaryKeyValues();
            sent.ContractId = 8;
            sent.Title = "改过";

            TestContract received = new TestContract();
            // The XML carries both the current values and the backed-up key, so the receiver
            // updates the original row.
            received.ReadXml(sent.GetXml());

            Assert.Equal(8, received.ContractId);
            Assert.Equal("改过", received.Title);
            InMemoryDataAccess db = new InMemoryDataAccess();
            db.Answers.Enqueue(ContractTable(new object[] { 7L, Signed, "旧", false, null }));
            received.Update(db);
            // The receiver still searches by the old key 7 and Signed, not by 8.
            Assert.Equal(7, db.Queried[0].Value[0].EMParamValue);
            Assert.Equal(Signed, db.Queried[0].Value[1].EMParamValue);
        }

        [Fact]
        public void SetQueriesMatchOnPropertyValues()
        {
            EntitySet<TestContract> es = new EntitySet<TestContract>(ContractTable(
                new object[] { 1L, Signed, "甲", true, null },
                new object[] { 2L, Signed, "乙", false, null },
                new object[] { 3L, Signed, "丙", true, null }));

            // Searches go by property name, not column name. FindFirst returns null when nothing
            // matches.
            Assert.Equal("乙", es.FindFirst("ContractId", 2).Title);
            Assert.Null(es.FindFirst("ContractId", 4));
            // FindAll keeps the set's order: rows 1 and 3 are approved.
            Assert.Equal(new[] { 1, 3 }, Array.ConvertAll(es.FindAll("Approved", true), c => c.ContractId));
            // Every name and value pair must match, so only row 3 has both Approved true and the
            // title 丙.
            EntitySet<TestContract> approved = es.SelectEntitySet(new[] { "Approved", "Title" }, new object[] { true, "丙" });
            Assert.Equal(3, approved[0].ContractId);
            Assert.Single(approved.Items);
        }

        [Fact]
        public void FindAllToDataSetNamesColumnsByFieldAndKeepsThemWhenNothingMatches()
        {
            EntitySet<TestContract> es = new EntitySet<TestContract>(ContractTable(
                new object[] { 1L, Signed, "甲", true, null }));

            DataTable found = es.FindAllToDataSet("ContractId", 1).Tables[0];
            // The cast calls the untyped base's version, which must give the same columns.
            DataTable none = ((DataEntitySet)es).FindAllToDataSet("ContractId", 2).Tables[0];

            Assert.Equal("甲", found.Rows[0]["合同名称"]);
            Assert.Equal(0, none.Rows.Count);
            // Even with no match, the table keeps one column per Field, named by field. Note has
            // no Field and gets no column.
            Assert.Equal(new[] { "合同编号", "签订日期", "合同名称", "已审批" }, ColumnNames(none));
        }

        [Fact]
        public void ToDataSetFillsTheColumnOfAPropertyWithoutAField()
        {
            // Registers a dynamic type by name with two properties: Code is mapped to 编号, and Memo
            // has no Field.
            Mirono.DEO.Untyped.DynamicEntity.AddProperty("EntityTests.Note", new DynamicEntityProperty("Code", typeof(string), new Attribute[] { new FieldAttribute { Name = "编号" } }));
            Mirono.DEO.Untyped.DynamicEntity.AddProperty("EntityTests.Note", new DynamicEntityProperty("Memo", typeof(string)));
            Mirono.DEO.Untyped.DynamicEntity e = new Mirono.DEO.Untyped.DynamicEntity("EntityTests.Note");
            e[0] = "A1";
            e[1] = "备忘";

            DataTable t = new DynamicEntitySet("EntityTests.Note", new[] { e }).ToDataSet().Tables[0];

            Assert.Equal("A1", t.Rows[0]["编号"]);
            // Memo's column is read by position, since only its value is asserted.
            Assert.Equal("备忘", t.Rows[0][1]);
        }

        [Fact]
        public void AListPropertyWrittenByTheSerializerReadsBack()
        {
            Mirono.DEO.Untyped.DynamicEntity.AddProperty("EntityTests.Tagged", new DynamicEntityProperty("Tags", typeof(List<string>)));
            Mirono.DEO.Untyped.DynamicEntity.AddProperty("EntityTests.Tagged", new DynamicEntityProperty("Title", typeof(string)));
            Mirono.DEO.Untyped.DynamicEntity sent = new Mirono.DEO.Untyped.DynamicEntity("EntityTests.Tagged");
            sent[0] = new List<string> { "甲", "乙" };
            sent[1] = "标题";
            // a file of entity elements as the log writer's serializer writes them
            Type serializerType = typeof(DataEntity).Assembly.GetType("Mirono.DEO.DataEntitySerializer");
            object serializer = Activator.CreateInstance(serializerType, sent.Type);
            string file = Path.GetTempFileName();
            // Fragment conformance allows the writer to write entity elements without a single
            // document root.
            using (XmlWriter writer = XmlWriter.Create(file, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
                serializerType.GetMethod("Serialize").Invoke(serializer, new object[] { writer, sent });

            // Load reads the file's entities back as the given type, and the temporary file is
            // removed once read.
            DataEntity received = DataEntitySet.Load(sent.Type, file)[0];
            File.Delete(file);

            Assert.Equal(new List<string> { "甲", "乙" }, (List<string>)received["Tags"]);
            Assert.Equal("标题", received["Title"]);
        }

        /// <summary>
        /// Returns the column names in the table's column order.
        /// </summary>
        static string[] ColumnNames(DataTable t)
        {
            string[] names = new string[t.Columns.Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = t.Columns[i].ColumnName;
            return names;
        }
    }
}
