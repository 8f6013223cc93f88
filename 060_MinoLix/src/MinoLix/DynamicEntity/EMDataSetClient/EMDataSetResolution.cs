/*
 * Converts between EMDataSet packages, whose rows are positional value lists described by a field
 * list, and ordinary objects that a WPF grid can bind to. Going to objects, EMDataSetToList builds
 * a key from the field names and type names, emits a public class with one read-write property per
 * field through GetTypeBuilder and CreateProperty, and caches that class in a static dictionary
 * under the key. GetData then fills one instance per row, matching values to fields by position.
 * Going back, the ListToEMSetData and ObservableCollectionToEMSetData methods read each object's
 * public properties by reflection into a row, and take the field list from the first object when
 * no metadata is given. GetEMDataSetType and GetEMData emit a type from metadata without the
 * cache, and every public method catches any exception and returns null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MinoLix.DynamicEntity.EMDataSetBase;
using System.Windows.Controls;
using System.Reflection;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
namespace MinoLix.DynamicEntity.EMDataSetClient
{
    /// <summary>
    /// Holds no instance state; the emitted-type cache is static and shared by all instances.
    /// </summary>
    public class EMDataSetResolution
    {
        /// <summary>
        /// Types already emitted, keyed by their field names and types.
        /// </summary>
        private static Dictionary<string, Type> emittedTypes = new Dictionary<string, Type>();

        /// <summary>
        /// Returns null when the package, its rows or its metadata is null, or when any step
        /// throws; metadata with the same fields reuses the type emitted for it first.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public List<object> EMDataSetToList(EMDataSet ds)
        {
            try
            {
                // A null TableName is replaced by a new GUID string and written back into the
                // caller's metadata, so the emitted type always has a name.
                if (ds == null || ds.EMData == null || ds.EMDataMeta == null) return null;
                Type tT = null;
                if(ds.EMDataMeta.TableName == null)
                    ds.EMDataMeta.TableName = Guid.NewGuid().ToString();
                String TypeName = ds.EMDataMeta.TableName;
                string typeKey = string.Empty;
                // Example: fields Id of System.Int32 and Name of System.String give the key
                // "Id:System.Int32;Name:System.String;". The table name is not part of the key, so
                // two tables with identical fields share the first type emitted, along with its
                // name.
                foreach (EMField field in ds.EMDataMeta.FieldList)
                    typeKey += field.FieldName + ":" + field.DataType + ";";
                if (!emittedTypes.TryGetValue(typeKey, out tT))
                {
                    // The metadata object's hash code is appended to the table name, so metadata
                    // objects that share a table name usually get different assembly and type
                    // names.
                    TypeBuilder tb = GetTypeBuilder(TypeName, ds.EMDataMeta.GetHashCode());
                    foreach (EMField field in ds.EMDataMeta.FieldList)
                    {
                        // DataType must be a name Type.GetType can resolve; when it cannot, the
                        // property gets a null type, the build fails and the catch below returns
                        // null.
                        CreateProperty(tb, field.FieldName, Type.GetType(field.DataType));
                    }

                    // Only a created type is stored, so a failure before this point leaves the
                    // cache unchanged for the next call.
                    tT = tb.CreateType();
                    if (tT != null)
                        emittedTypes[typeKey] = tT;
                }
                if (tT == null)
                    return new System.Collections.Generic.List<object>();
                return GetData(tT, ds);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Pairs each row's values with the field list by position: value i goes to the property
        /// named by field i. A row shorter than the field list, or a value whose type does not fit
        /// its property, throws, and the whole result becomes null rather than a partial list.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private List<object> GetData(Type TargetType, EMDataSet ds)
        {
            try
            {
                List<Object> DataList = new List<object>();
                EMDataMeta dsmeta = ds.EMDataMeta;
                List<List<Object>> lstData = ds.EMData;
                foreach (List<Object> lst in lstData)
                {
                    object instance = Activator.CreateInstance(TargetType);
                    List<EMField> LstField = dsmeta.FieldList;
                    for (int i = 0; i < LstField.Count; i++)
                    {
                        // A field with no matching property on TargetType is skipped and its value
                        // dropped.
                        PropertyInfo pi = TargetType.GetProperty(LstField[i].FieldName);
                        if (pi != null)
                            pi.SetValue(instance, lst[i], null);
                    }
                    DataList.Add(instance);
                }
                return DataList;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Every call defines a new run-only dynamic assembly. With table name Orders and hash 42,
        /// both the assembly and the type are named Orders42, and the module is named Orders with
        /// symbol information requested.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private TypeBuilder GetTypeBuilder(String TypeName, int iHashCode)
        {
            try
            {
                AssemblyName assemblyName = new AssemblyName(TypeName + iHashCode.ToString());

                AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);

                ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule(TypeName, true);

                TypeBuilder typeBuilder = moduleBuilder.DefineType(
                    TypeName + iHashCode.ToString(),
                    TypeAttributes.Public |
                    TypeAttributes.Class |
                    TypeAttributes.AutoClass |
                    TypeAttributes.AnsiClass |
                    TypeAttributes.BeforeFieldInit |
                    TypeAttributes.AutoLayout,
                    typeof(Object));
                // The public parameterless constructor is what lets Activator.CreateInstance build
                // instances in GetData and GetEMData.
                typeBuilder.DefineDefaultConstructor(MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.RTSpecialName);
                return (typeBuilder);
            }
            catch (System.Exception)
            {
                // Rethrows, so the caller's own catch turns a failure here into a null result.
                throw;
            }

        }
        /// <summary>
        /// Adds a read-write property backed by a private field whose name has a leading
        /// underscore: a field named Name gives the backing field _Name and the accessors get_Name
        /// and set_Name.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private void CreateProperty(TypeBuilder typeBuilder,
                                   String propertyName,
                                   Type propertyType)
        {
            //Create Field

            FieldBuilder fieldBuilder = typeBuilder.DefineField(string.Format("_{0}", propertyName), propertyType, FieldAttributes.Private);

            PropertyBuilder propertyBuilder = typeBuilder.DefineProperty(propertyName, System.Reflection.PropertyAttributes.HasDefault, propertyType, null);

            // PROPERTY: Getter
            MethodBuilder getPropMthdBldr = typeBuilder.DefineMethod(string.Format("get_{0}", propertyName), MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig, propertyType, Type.EmptyTypes);

            ILGenerator getIl = getPropMthdBldr.GetILGenerator();

            // Getter body: load this, read the backing field and return its value.
            getIl.Emit(OpCodes.Ldarg_0);
            getIl.Emit(OpCodes.Ldfld, fieldBuilder);
            getIl.Emit(OpCodes.Ret);


            // PROPERTY: Setter

            MethodBuilder setPropMthdBldr =
                typeBuilder.DefineMethod(string.Format("set_{0}", propertyName),
                                         MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig,
                                         null, new Type[] { propertyType });

            ILGenerator setIl = setPropMthdBldr.GetILGenerator();


            // Setter body: load this and the incoming value, then store the value into the backing
            // field.
            setIl.Emit(OpCodes.Ldarg_0);
            setIl.Emit(OpCodes.Ldarg_1);
            setIl.Emit(OpCodes.Stfld, fieldBuilder);
            setIl.Emit(OpCodes.Ret);


            // PROPERTY: Pair getter and setter

            propertyBuilder.SetGetMethod(getPropMthdBldr);
            // Attaching both accessors lets GetProperty and SetValue in GetData, and GetValue in
            // the conversions back to EMDataSet, treat this as an ordinary read-write property.
            propertyBuilder.SetSetMethod(setPropMthdBldr);


        }


        /// <summary>
        /// Builds the same type shape as the named overload, but the names come only from the hash:
        /// 42 gives assembly TempAssembly42 and type TempType42, in a module named MainModule
        /// without symbol information.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] private TypeBuilder GetTypeBuilder(int iHashCode)
        {
            AssemblyName assemblyName = new AssemblyName("TempAssembly" + iHashCode);

            AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);

            ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule("MainModule");

            TypeBuilder typeBuilder = moduleBuilder.DefineType("TempType" + iHashCode,
                TypeAttributes.Public |
                TypeAttributes.Class |
                TypeAttributes.AutoClass |
                TypeAttributes.AnsiClass |
                TypeAttributes.BeforeFieldInit |
                TypeAttributes.AutoLayout,
                typeof(Object));
            typeBuilder.DefineDefaultConstructor(MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.RTSpecialName);
            return (typeBuilder);
        }

        /// <summary>
        /// Converting the obejct collection to the data set
        /// </summary>
        /// <param name="obj">object as list can be bind to a data grid</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public EMDataSet ListToEMSetData(List<Object> obj, EMDataMeta md)
        {
            try
            {
                EMDataSet ds = new EMDataSet();
                EMData data = new EMData();

                // Each row lists an object's public property values in the order GetProperties
                // returns them. md is attached unchanged and not checked against them, so its
                // field order must match that property order for EMDataSetToList to put the values
                // back into the right properties.
                for (int i = 0; i < obj.Count; i++)
                {
                    List<object> oneRow = new List<object>();

                    // Each object is read through its own runtime type, so objects of different
                    // types in one list can give rows of different lengths.
                    PropertyInfo[] propertyInfos = obj[i].GetType().GetProperties();
                    foreach (PropertyInfo propertyInfo in propertyInfos)
                    {
                        object value = propertyInfo.GetValue(obj[i], null);
                        oneRow.Add(value);
                    }

                    data.Add(oneRow);
                }
                data.FieldList = md.FieldList;
                ds.EMDataMeta = md;
                ds.EMData = data;
                return ds;
            }
            catch (Exception)
            {

                return null;
            }

        }
        /// <summary>
        /// Converting the obejct collection to the data set
        /// </summary>
        /// <param name="obj">object as list can be bind to a data grid</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public EMDataSet ListToEMSetData(List<Object> obj)
        {
            try
            {
                EMDataSet ds = new EMDataSet();
                EMDataMeta md = new EMDataMeta();
                EMData data = new EMData();

                // The first object alone defines the columns, so an empty list makes obj[0] throw
                // and the method returns null. Rows line up with the columns only when every
                // object has the same properties as the first.
                PropertyInfo[] propertyInfos = obj[0].GetType().GetProperties();
                foreach (PropertyInfo propertyInfo in propertyInfos)
                {
                    EMField field = new EMField();
                    field.FieldName = propertyInfo.Name;
                    // The caption is simply the property name; no display text is derived.
                    field.Caption = propertyInfo.Name;
                    // The full type name is stored so that Type.GetType can resolve it again when
                    // the package is turned back into objects; a type it cannot find by that name,
                    // one outside the core library, is stored assembly-qualified.
                    field.DataType = Type.GetType(propertyInfo.PropertyType.ToString()) == propertyInfo.PropertyType ? propertyInfo.PropertyType.ToString() : propertyInfo.PropertyType.AssemblyQualifiedName;
                    md.AddField(field);
                }
                for (int i = 0; i < obj.Count; i++)
                {
                    List<object> oneRow = new List<object>();

                    PropertyInfo[] oRowInfo = obj[i].GetType().GetProperties();
                    foreach (PropertyInfo propertyInfo in oRowInfo)
                    {
                        object value = propertyInfo.GetValue(obj[i], null);
                        oneRow.Add(value);
                    }

                    data.Add(oneRow);
                }
                ds.EMDataMeta = md;
                ds.EMData = data;
                return ds;
            }
            catch (Exception)
            {

                return null;
            }

        }

        /// <summary>
        /// Converting the obejct collection to the data set
        /// </summary>
        /// <param name="obj">object as list can be bind to a data grid</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public EMDataSet ObservableCollectionToEMSetData(ObservableCollection<object> obj)
        {
            try
            {
                EMDataSet ds = new EMDataSet();
                EMDataMeta md = new EMDataMeta();
                EMData data = new EMData();

                // Builds the package exactly as the metadata-free ListToEMSetData does, with the
                // same first-object rule, from an ObservableCollection such as one bound to a
                // grid.
                PropertyInfo[] propertyInfos = obj[0].GetType().GetProperties();
                foreach (PropertyInfo propertyInfo in propertyInfos)
                {
                    EMField field = new EMField();
                    field.FieldName = propertyInfo.Name;
                    field.Caption = propertyInfo.Name;
                    // Uses the same type-name rule as ListToEMSetData, so Type.GetType can resolve
                    // the stored name later.
                    field.DataType = Type.GetType(propertyInfo.PropertyType.ToString()) == propertyInfo.PropertyType ? propertyInfo.PropertyType.ToString() : propertyInfo.PropertyType.AssemblyQualifiedName;
                    md.AddField(field);
                }
                for (int i = 0; i < obj.Count; i++)
                {
                    List<object> oneRow = new List<object>();

                    PropertyInfo[] oRowInfo = obj[i].GetType().GetProperties();
                    foreach (PropertyInfo propertyInfo in oRowInfo)
                    {
                        object value = propertyInfo.GetValue(obj[i], null);
                        oneRow.Add(value);
                    }

                    data.Add(oneRow);
                }
                ds.EMDataMeta = md;
                ds.EMData = data;
                return ds;
            }
            catch (Exception)
            {

                return null;
            }

        }

        /// <summary>
        /// Prefers the runtime type of the list's first item; only a null or empty list falls back
        /// to emitting a type from Md.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public Type GetEMDataSetType(List<Object> List, EMDataMeta Md)
        {
            try
            {
                // With both arguments null there is nothing to take a type from.
                if (Md == null && List == null) return null;
                Type t = null;
                if (List != null && List.Count > 0)
                {
                    t = List[0].GetType();
                }
                else
                {
                    // An empty list with a null Md makes the metadata overload throw internally,
                    // and that overload then returns null.
                    t = GetEMDataSetType(Md);
                }
                return t;
            }
            catch (Exception)
            {

                return null;
            }
        }

        /// <summary>
        /// Emits a fresh type on every call, bypassing the emittedTypes cache, so each call defines
        /// a new dynamic assembly; a null TableName is filled with a GUID and written back, as in
        /// EMDataSetToList.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public Type GetEMDataSetType(EMDataMeta MD)
        {
            try
            {
                Type tT = null;
                if (MD.TableName == null)
                    MD.TableName = Guid.NewGuid().ToString();
                String TypeName = MD.TableName;
                TypeBuilder tb = GetTypeBuilder(TypeName, MD.GetHashCode());
                foreach (EMField field in MD.FieldList)
                {
                    CreateProperty(tb, field.FieldName, Type.GetType(field.DataType));
                }

                tT = tb.CreateType();
                return tT;

            }
            catch (Exception)
            {

                return null;
            }
        }
        /// <summary>
        /// Builds a one-row EMData that holds the default value of every property of a freshly
        /// emitted type. For example, fields Id of System.Int32 and Name of System.String give a
        /// row containing 0 and null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)] public EMData GetEMData(EMDataMeta MD)
        {
            try
            {
                EMData rsEMData = new EMData();
                Type TargetType = GetEMDataSetType(MD);
                // When the type cannot be emitted, TargetType is null, CreateInstance throws and
                // the method returns null.
                object instance = Activator.CreateInstance(TargetType);

                rsEMData.FieldList = MD.FieldList;
                List<Object> lst = new List<object>();
                PropertyInfo[] oRowInfo = TargetType.GetProperties();
                foreach (PropertyInfo propertyInfo in oRowInfo)
                {
                    object value = propertyInfo.GetValue(instance, null);
                    lst.Add(value);
                }
                rsEMData.Add(lst);
                return rsEMData;
            }
            catch (Exception)
            {

                return null;
            }


        }
    }

}
