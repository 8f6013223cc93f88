/*
 * Holds one record of fourteen values as a plain data object: each property reads and writes
 * exactly one private field, and no member checks, converts or links values, so callers may set
 * them in any order.
 */
namespace MinoLix.EntityClass.EntityWorkFlow 
{

 public class ModuleList 
 {
     
 /// <summary>
 /// Fields are private by default, and the constructor assigns nothing, so a new instance has 0 for
 /// ints, null for strings and false for bools.
 /// </summary>
 int moduleNo;

 string moduleName;

 string english;

 string chinese;

 string fanTi;

 string pinyinName;

 bool enabled;

 string moduleCategory;

 string menuName;

 int menuItemPosition;

 int iconNo;

 string workflowMode;

 string executionMode;

 bool selected;


 
    // constructor
    public ModuleList()
    {
    
    }
 
 // properties 

     public int 功能编号 { get { return moduleNo ; } set { moduleNo = value ; } }

     public string 功能名称 { get { return moduleName ; } set { moduleName = value ; } }

     public string English { get { return english ; } set { english = value ; } }

     public string Chinese { get { return chinese ; } set { chinese = value ; } }

     public string FanTi { get { return fanTi ; } set { fanTi = value ; } }

     public string 功能拼音名称 { get { return pinyinName ; } set { pinyinName = value ; } }

     public bool 启用 { get { return enabled ; } set { enabled = value ; } }

     public string 功能类别 { get { return moduleCategory ; } set { moduleCategory = value ; } }

     public string 菜单名称 { get { return menuName ; } set { menuName = value ; } }

     /// <summary>
     /// Any int is stored unchanged, including zero or negative positions.
     /// </summary>
     public int 菜单项位置 { get { return menuItemPosition ; } set { menuItemPosition = value ; } }

     public int 图标编号 { get { return iconNo ; } set { iconNo = value ; } }

     public string 工作流模式 { get { return workflowMode ; } set { workflowMode = value ; } }

     public string 执行模式 { get { return executionMode ; } set { executionMode = value ; } }

     public bool 选择 { get { return selected ; } set { selected = value ; } }


 }


}
