using System;
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.Tests.Entity
{
    // A typed entity of the shape the 050 entities have: table, fields, a two-part key.
    [Table(Name = "合同")]
    public class TestContract : Entity<TestContract>
    {
        static TestContract()
        {
            Entity<TestContract>.RegisterType();
        }

        private int contractId;
        [PrimaryKey]
        [Field(Name = "合同编号")]
        public int ContractId { get { return contractId; } set { contractId = value; } }

        private DateTime signDate;
        [PrimaryKey]
        [Field(Name = "签订日期")]
        public DateTime SignDate { get { return signDate; } set { signDate = value; } }

        private string title;
        [Field(Name = "合同名称")]
        public string Title { get { return title; } set { title = value; } }

        private bool approved;
        [Field(Name = "已审批")]
        public bool Approved { get { return approved; } set { approved = value; } }

        // Not a field: never read from or written to a row.
        private string note;
        public string Note { get { return note; } set { note = value; } }
    }
}
