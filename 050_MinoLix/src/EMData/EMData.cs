/*
 * Defines six record classes, each deriving from Entity<T> with itself as T. They describe table
 * rows for contract templates, template clauses, template classifications, template design text,
 * job posts and a module assistant field setting. Every class's static constructor calls the base
 * RegisterType before the type is first used. Every public property wraps a private field and
 * carries a FieldAttribute with a column label, and TableAttribute labels the class. Key columns
 * are marked with PrimaryKeyAttribute, and each class overrides CompareTo to order instances by a
 * key. The string-keyed classes place a null key before any non-null key, while the clause class
 * orders by the difference of integer IDs.
 */
namespace MinoLix.EMData
{
    using System;
    using Mirono.DEO;
    using Mirono.DEO.Typed;

    //格式化合同模板条款表
    [global::Mirono.DEO.TableAttribute(Name="格式化合同模板条款表")]
    public class ContractTemplateItem
        : Entity<ContractTemplateItem>
    {
        /// <summary>
        /// C# runs a static constructor once per type, before the first instance is created or any
        /// static member is accessed, so RegisterType is called for ContractTemplateItem before any
        /// clause object exists.
        /// </summary>
        static ContractTemplateItem()
            {
            RegisterType();
            }

        /// <summary>
        /// Backing field for ItemID; as an int it is 0 on a new instance, so two clauses whose IDs
        /// were never set compare as equal.
        /// </summary>
        private int itemID;

        //条款编号
        [Mirono.DEO.FieldAttribute(Name="条款编号")]
        [Mirono.DEO.PrimaryKeyAttribute]
        [Mirono.DEO.IndexedAttribute]
        public int ItemID
            {
            get {return itemID;}
            set {itemID = value;}
            }

        private string itemName;

        //条款名称
        [Mirono.DEO.FieldAttribute(Name="条款名称")]
        public string ItemName
            {
            get {return itemName;}
            set {itemName = value;}
            }

        /// <summary>
        /// ContractTemplateID is the second column marked PrimaryKeyAttribute in this class,
        /// alongside ItemID, but unlike ItemID it has no IndexedAttribute and CompareTo ignores it.
        /// </summary>
        private string contractTemplateID;

        //合同模板编号
        [Mirono.DEO.FieldAttribute(Name="合同模板编号")]
        [Mirono.DEO.PrimaryKeyAttribute]
        public string ContractTemplateID
            {
            get {return contractTemplateID;}
            set {contractTemplateID = value;}
            }

        private string itemType;

        //条款类型
        [Mirono.DEO.FieldAttribute(Name="条款类型")]
        public string ItemType
            {
            get {return itemType;}
            set {itemType = value;}
            }

        /// <summary>
        /// Orders clauses by ItemID alone, so two clauses with the same ItemID under different
        /// ContractTemplateID values compare as 0. obj must be a ContractTemplateItem: another type
        /// makes the cast throw InvalidCastException, and null throws NullReferenceException when
        /// itemID is read.
        /// </summary>
        public override int CompareTo(object obj)
            {
            // The sign of the difference gives the order: this itemID 7 against 3 yields 4, so
            // this clause sorts after; 3 against 7 yields -4, and equal IDs yield 0.
            return (itemID - ((ContractTemplateItem)obj).itemID);
            }
        }

    //岗位表
    [global::Mirono.DEO.TableAttribute(Name="岗位表")]
    public class Post
        : Entity<Post>
    {
        /// <summary>
        /// Same one-time registration as the other entity classes, run before the first Post is
        /// created or used.
        /// </summary>
        static Post()
            {
            RegisterType();
            }

        private string postID;

        //岗位编号
        [Mirono.DEO.FieldAttribute(Name="岗位编号")]
        [Mirono.DEO.PrimaryKeyAttribute]
        [Mirono.DEO.IndexedAttribute]
        public string PostID
            {
            get {return postID;}
            set {postID = value;}
            }

        private string postName;

        //岗位名称
        [Mirono.DEO.FieldAttribute(Name="岗位名称")]
        public string PostName
            {
            get {return postName;}
            set {postName = value;}
            }

        private string description;

        //说明
        [Mirono.DEO.FieldAttribute(Name="说明")]
        public string Description
            {
            get {return description;}
            set {description = value;}
            }

        private string postDuty;

        //岗位职责
        [Mirono.DEO.FieldAttribute(Name="岗位职责")]
        public string PostDuty
            {
            get {return postDuty;}
            set {postDuty = value;}
            }

        /// <summary>
        /// EnabledFlag and CensationFlag are plain bools, so a new Post starts with both false
        /// until they are assigned.
        /// </summary>
        private bool enabledFlag;

        //启用标志
        [Mirono.DEO.FieldAttribute(Name="启用标志")]
        public bool EnabledFlag
            {
            get {return enabledFlag;}
            set {enabledFlag = value;}
            }

        private bool censationFlag;

        //审核标志
        [Mirono.DEO.FieldAttribute(Name="审核标志")]
        public bool CensationFlag
            {
            get {return censationFlag;}
            set {censationFlag = value;}
            }

        /// <summary>
        /// Both date fields hold default(DateTime), which is DateTime.MinValue, on a new Post;
        /// nothing in this class sets them.
        /// </summary>
        private DateTime registrationDate;

        //登记日期
        [Mirono.DEO.FieldAttribute(Name="登记日期")]
        public DateTime RegistrationDate
            {
            get {return registrationDate;}
            set {registrationDate = value;}
            }

        private DateTime modificationDate;

        //修改日期
        [Mirono.DEO.FieldAttribute(Name="修改日期")]
        public DateTime ModificationDate
            {
            get {return modificationDate;}
            set {modificationDate = value;}
            }

        private string typerID;

        //录入人编号
        [Mirono.DEO.FieldAttribute(Name="录入人编号")]
        public string TyperID
            {
            get {return typerID;}
            set {typerID = value;}
            }

        /// <summary>
        /// Orders posts by PostID using string.CompareTo, which compares by the current culture
        /// rather than by ordinal code points; obj must be a Post or the cast throws
        /// InvalidCastException.
        /// </summary>
        public override int CompareTo(object obj)
            {
            // A null PostID cannot call CompareTo on itself, so this branch handles it separately.
            // Null against null gives 0, and null against any non-null PostID gives -1, which
            // places null keys first.
            if (PostID == null)
                {
                return ((Post)obj).PostID == null ? 0 : -1;
                }

            // When only the other PostID is null, string.CompareTo(null) returns a positive value,
            // which keeps the null-first order consistent in both directions; for example "P02"
            // against "P10" is negative, so P02 sorts first.
            return PostID.CompareTo(((Post)obj).PostID);
            }
        }

    //合同模板分类表
    [global::Mirono.DEO.TableAttribute(Name="合同模板分类表")]
    public class ContractTemplateClassification
        : Entity<ContractTemplateClassification>
    {
        /// <summary>
        /// One-time type registration for ContractTemplateClassification, triggered before first
        /// use like the other classes.
        /// </summary>
        static ContractTemplateClassification()
            {
            RegisterType();
            }

        private string classificationID;

        //分类编号
        [Mirono.DEO.FieldAttribute(Name="分类编号")]
        [Mirono.DEO.PrimaryKeyAttribute]
        [Mirono.DEO.IndexedAttribute]
        public string ClassificationID
            {
            get {return classificationID;}
            set {classificationID = value;}
            }

        /// <summary>
        /// SuperiorClassificationID is a string like ClassificationID but carries no key or index
        /// attribute, and nothing in this class checks its value against other rows.
        /// </summary>
        private string superiorClassificationID;

        //上级分类编号
        [Mirono.DEO.FieldAttribute(Name="上级分类编号")]
        public string SuperiorClassificationID
            {
            get {return superiorClassificationID;}
            set {superiorClassificationID = value;}
            }

        private string classificationName;

        //分类名称
        [Mirono.DEO.FieldAttribute(Name="分类名称")]
        public string ClassificationName
            {
            get {return classificationName;}
            set {classificationName = value;}
            }

        private string classsificationFullName;

        //分类全名
        [Mirono.DEO.FieldAttribute(Name="分类全名")]
        public string ClasssificationFullName
            {
            get {return classsificationFullName;}
            set {classsificationFullName = value;}
            }

        private bool publicationFlag;

        //公开标志
        [Mirono.DEO.FieldAttribute(Name="公开标志")]
        public bool PublicationFlag
            {
            get {return publicationFlag;}
            set {publicationFlag = value;}
            }

        private bool censationFlag;

        //审核标志
        [Mirono.DEO.FieldAttribute(Name="审核标志")]
        public bool CensationFlag
            {
            get {return censationFlag;}
            set {censationFlag = value;}
            }

        private DateTime registrationDate;

        //登记日期
        [Mirono.DEO.FieldAttribute(Name="登记日期")]
        public DateTime RegistrationDate
            {
            get {return registrationDate;}
            set {registrationDate = value;}
            }

        private string personInCharge;

        //责任人
        [Mirono.DEO.FieldAttribute(Name="责任人")]
        public string PersonInCharge
            {
            get {return personInCharge;}
            set {personInCharge = value;}
            }

        private string typerID;

        //录入人编号
        [Mirono.DEO.FieldAttribute(Name="录入人编号")]
        public string TyperID
            {
            get {return typerID;}
            set {typerID = value;}
            }

        /// <summary>
        /// ModificationID holds a DateTime and uses the same column label as ModificationDate in
        /// Post and ContractTemplate, despite its different property name.
        /// </summary>
        private DateTime modificationID;

        //修改日期
        [Mirono.DEO.FieldAttribute(Name="修改日期")]
        public DateTime ModificationID
            {
            get {return modificationID;}
            set {modificationID = value;}
            }

        private string memo;

        //备注
        [Mirono.DEO.FieldAttribute(Name="备注")]
        public string Memo
            {
            get {return memo;}
            set {memo = value;}
            }

        /// <summary>
        /// Applies the same null-first, culture-aware ordering as Post.CompareTo, here to
        /// ClassificationID; obj must be a ContractTemplateClassification or the cast throws.
        /// </summary>
        public override int CompareTo(object obj)
            {
            if (ClassificationID == null)
                {
                return ((ContractTemplateClassification)obj).ClassificationID == null ? 0 : -1;
                }

            return ClassificationID.CompareTo(((ContractTemplateClassification)obj).ClassificationID);
            }
        }

    //格式化合同模板表
    [global::Mirono.DEO.TableAttribute(Name="格式化合同模板表")]
    public class ContractTemplate
        : Entity<ContractTemplate>
    {
        /// <summary>
        /// One-time registration of ContractTemplate with the base class, run before the first
        /// instance or static access.
        /// </summary>
        static ContractTemplate()
            {
            RegisterType();
            }

        private string contractTemplateID;

        //合同模板编号
        [Mirono.DEO.FieldAttribute(Name="合同模板编号")]
        [Mirono.DEO.PrimaryKeyAttribute]
        [Mirono.DEO.IndexedAttribute]
        public string ContractTemplateID
            {
            get {return contractTemplateID;}
            set {contractTemplateID = value;}
            }

        private string contractTemplateName;

        //合同模板名称
        [Mirono.DEO.FieldAttribute(Name="合同模板名称")]
        public string ContractTemplateName
            {
            get {return contractTemplateName;}
            set {contractTemplateName = value;}
            }

        /// <summary>
        /// ClassificationID here is an ordinary column with no key or index attribute, unlike the
        /// key of the same name in ContractTemplateClassification.
        /// </summary>
        private string classificationID;

        //分类编号
        [Mirono.DEO.FieldAttribute(Name="分类编号")]
        public string ClassificationID
            {
            get {return classificationID;}
            set {classificationID = value;}
            }

        private bool publicationFlag;

        //公开标志
        [Mirono.DEO.FieldAttribute(Name="公开标志")]
        public bool PublicationFlag
            {
            get {return publicationFlag;}
            set {publicationFlag = value;}
            }

        private bool censationFlag;

        //审核标志
        [Mirono.DEO.FieldAttribute(Name="审核标志")]
        public bool CensationFlag
            {
            get {return censationFlag;}
            set {censationFlag = value;}
            }

        private DateTime registrationDate;

        //登记日期
        [Mirono.DEO.FieldAttribute(Name="登记日期")]
        public DateTime RegistrationDate
            {
            get {return registrationDate;}
            set {registrationDate = value;}
            }

        private DateTime modificationDate;

        //修改日期
        [Mirono.DEO.FieldAttribute(Name="修改日期")]
        public DateTime ModificationDate
            {
            get {return modificationDate;}
            set {modificationDate = value;}
            }

        private string personInCharge;

        //责任人
        [Mirono.DEO.FieldAttribute(Name="责任人")]
        public string PersonInCharge
            {
            get {return personInCharge;}
            set {personInCharge = value;}
            }

        private string memo;

        //备注
        [Mirono.DEO.FieldAttribute(Name="备注")]
        public string Memo
            {
            get {return memo;}
            set {memo = value;}
            }

        /// <summary>
        /// Orders templates by ContractTemplateID with null keys first, the same scheme used by the
        /// other string-keyed classes; the remaining fields play no part.
        /// </summary>
        public override int CompareTo(object obj)
            {
            if (ContractTemplateID == null)
                {
                return ((ContractTemplate)obj).ContractTemplateID == null ? 0 : -1;
                }

            return ContractTemplateID.CompareTo(((ContractTemplate)obj).ContractTemplateID);
            }
        }

    //格式化合同模板设计文本表
    [global::Mirono.DEO.TableAttribute(Name="格式化合同模板设计文本表")]
    public class ContractTemplateDesignText
        : Entity<ContractTemplateDesignText>
    {
        /// <summary>
        /// One-time registration of ContractTemplateDesignText, run by the static constructor
        /// before first use.
        /// </summary>
        static ContractTemplateDesignText()
            {
            RegisterType();
            }

        private string drawfTemplate;

        //草案模板
        [Mirono.DEO.FieldAttribute(Name="草案模板")]
        public string DrawfTemplate
            {
            get {return drawfTemplate;}
            set {drawfTemplate = value;}
            }

        /// <summary>
        /// ContractTemplateID is the only key column in this class. The same label also marks a key
        /// column in ContractTemplateItem and the key in ContractTemplate.
        /// </summary>
        private string contractTemplateID;

        //合同模板编号
        [Mirono.DEO.FieldAttribute(Name="合同模板编号")]
        [Mirono.DEO.PrimaryKeyAttribute]
        [Mirono.DEO.IndexedAttribute]
        public string ContractTemplateID
            {
            get {return contractTemplateID;}
            set {contractTemplateID = value;}
            }

        /// <summary>
        /// Sorts design text rows by ContractTemplateID only; DrawfTemplate plays no part, so two
        /// rows with equal IDs compare as 0 whatever their text.
        /// </summary>
        public override int CompareTo(object obj)
            {
            if (ContractTemplateID == null)
                {
                return ((ContractTemplateDesignText)obj).ContractTemplateID == null ? 0 : -1;
                }

            return ContractTemplateID.CompareTo(((ContractTemplateDesignText)obj).ContractTemplateID);
            }
        }

    //EMModuleAssistantFieldManageCenter
    [global::Mirono.DEO.TableAttribute(Name="EMModuleAssistantFieldManageCenter")]
    public class EMModuleAssistantFieldManageCenter
        : Entity<EMModuleAssistantFieldManageCenter>
    {
        /// <summary>
        /// One-time registration of EMModuleAssistantFieldManageCenter, run before the first
        /// instance or static access.
        /// </summary>
        static EMModuleAssistantFieldManageCenter()
            {
            RegisterType();
            }

        /// <summary>
        /// The GUID key is held as a string, so its order comes from culture-aware string
        /// comparison of the characters, not from any GUID structure.
        /// </summary>
        private string gUID;

        //GUID
        [Mirono.DEO.FieldAttribute(Name="GUID")]
        [Mirono.DEO.PrimaryKeyAttribute]
        [Mirono.DEO.IndexedAttribute]
        public string GUID
            {
            get {return gUID;}
            set {gUID = value;}
            }

        private int eMGNID;

        //EMGNID
        [Mirono.DEO.FieldAttribute(Name="EMGNID")]
        public int EMGNID
            {
            get {return eMGNID;}
            set {eMGNID = value;}
            }

        /// <summary>
        /// ExistShareMan and ExistShareDept are independent bools that start false on a new
        /// instance, and neither affects CompareTo.
        /// </summary>
        private bool existShareMan;

        //ExistShareMan
        [Mirono.DEO.FieldAttribute(Name="ExistShareMan")]
        public bool ExistShareMan
            {
            get {return existShareMan;}
            set {existShareMan = value;}
            }

        private bool existShareDept;

        //ExistShareDept
        [Mirono.DEO.FieldAttribute(Name="ExistShareDept")]
        public bool ExistShareDept
            {
            get {return existShareDept;}
            set {existShareDept = value;}
            }

        /// <summary>
        /// Same null-first ordering on GUID as the other string-keyed classes; obj must be an
        /// EMModuleAssistantFieldManageCenter or the cast throws InvalidCastException.
        /// </summary>
        public override int CompareTo(object obj)
            {
            if (GUID == null)
                {
                return ((EMModuleAssistantFieldManageCenter)obj).GUID == null ? 0 : -1;
                }

            return GUID.CompareTo(((EMModuleAssistantFieldManageCenter)obj).GUID);
            }
        }
    }
