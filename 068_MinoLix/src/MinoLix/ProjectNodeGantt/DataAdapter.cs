/*
 * Turns three DataSets into one Project for a Gantt view. The project header comes from the first
 * row of ProjectDS, each row of ProjectDetailDS becomes a Task, and each task may get an Action
 * from ProjectActionDS, matched on the task's DetailGUID. The caller sets the three DataSet
 * properties and then calls Create. Create reports an unusable input as false with a message in
 * ErrMsg and a null project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;

namespace MinoLix.ProjectNodeGantt
{

    /// <summary>
    /// 数据转换类，作用是把查询得到的集合数据转换为具有业务含义的对象
    /// </summary>
    public class DataAdapter
    {
        private DataSet _ProjectDS;
        /// <summary>
        /// 将表“节点计划”中的信息
        /// </summary>
        public DataSet ProjectDS
        {
            get { return _ProjectDS; }
            set { _ProjectDS = value; }
        }
        private DataSet _ProjectDetailDS;
        /// <summary>
        /// 将表“节点计划明细”中的信息
        /// </summary>
        public DataSet ProjectDetailDS
        {
            get { return _ProjectDetailDS; }
            set { _ProjectDetailDS = value; }
        }
        private DataSet _ProjectActionDS;
        /// <summary>
        /// 将表“节点计划明细动作信息表”中的信息
        /// </summary>
        public DataSet ProjectActionDS
        {
            get { return _ProjectActionDS; }
            set { _ProjectActionDS = value; }
        }
        /// <summary>
        /// 将数据集中的数据转换为单个的project对象
        /// </summary>
        /// <returns></returns>
        public bool Create(out Project project, out string ErrMsg)
        {
            #region 局部变量
            Project p = new Project();
            #endregion
            ErrMsg = "";
            // Both the header table and the detail table need at least one row. An empty action
            // table is allowed and simply yields no actions. This check runs before the try block.
            if (ProjectDS.Tables[0].Rows.Count == 0 || ProjectDetailDS.Tables[0].Rows.Count == 0)
            {
                ErrMsg = "所需数据未赋值！";
                project = null;
                return false;
            }
            #region 循环获取指定列的数据
            try
            {
 
                // Only the first header row is read, and any further rows are ignored.
                p.ProjectName = ProjectDS.Tables[0].Rows[0]["节点计划名称"].ToString();
                p.ChargePeople = ProjectDS.Tables[0].Rows[0]["责任人"].ToString();
                
                // A direct cast: a DBNull or non-date value throws InvalidCastException, which the
                // catch turns into ErrMsg. Equal start and end times pass the check below.
                p.StartTime = (DateTime)ProjectDS.Tables[0].Rows[0]["开始时间"];
                p.EndTime = (DateTime)ProjectDS.Tables[0].Rows[0]["结束时间"];
                if (p.EndTime < p.StartTime)
                {
                    ErrMsg = "节点计划时间不合理!";
                    project = null;
                    return false;
                }
                List<Task> TaskList = new List<Task>();
                List<Action> ActionList = new List<Action>();
                for (int i = 0; i < ProjectDetailDS.Tables[0].Rows.Count; i++)
                {
                    Task task = new Task();
                    DataRow dr = ProjectDetailDS.Tables[0].Rows[i];
                    task.ChargePeople = dr["执行人姓名"].ToString();
                    task.TaskName = dr["阶段名称"].ToString();
                    task.StartTime =(DateTime) dr["计划开始时间"];
                    task.EndTime = (DateTime) dr["计划完成时间"];
                    // A single task with reversed dates rejects the whole project, and no partial
                    // list is returned.
                    if (task.EndTime < task.StartTime)
                    {
                        ErrMsg = "节点计划时间不合理!";
                        project = null;
                        return false;
                    }
                    task.ID = dr["DetailGUID"].ToString();
                    task.Level = StageLevel(dr["工作阶段"]);
                    TaskList.Add(task);
                    // When the action table has rows, ActionList gets exactly one entry per task,
                    // in task order. For example, with tasks A and B and an action only for B, the
                    // list is [null, actionB]. When the action table is empty, ActionList stays
                    // empty.
                    if (ProjectActionDS.Tables[0].Rows.Count != 0)
                    {
                        // Doubling single quotes keeps the ID a valid string literal inside the
                        // DataTable.Select filter expression.
                        var tempdr = ProjectActionDS.Tables[0].Select("节点计划明细编号='" + task.ID.Replace("'", "''") + "'");
                        // Both no match and more than one match fall through to the null
                        // placeholder.
                        if (tempdr.Count() == 1)
                        {
                            DataRow t = tempdr[0];
                            Action action = new Action();
                            action.ChargePeople = t["责任人"].ToString();
                            action.ActionName = t["阶段名称"].ToString();
                            // The percentage is parsed from text. A DBNull value turns into an
                            // empty string, which makes int.Parse throw, so the method returns
                            // false.
                            action.Progress = int.Parse(t["实际完成百分比"].ToString());
                            action.StartTime =(DateTime) t["实际开始时间"];
                            // An unfinished action has no actual finish time, so EndTime is left
                            // as Action sets it.
                            if (t["实际完成时间"] != System.DBNull.Value)
                            {
                                action.EndTime = (DateTime)t["实际完成时间"];
                            }
                            action.ID = t["节点计划明细编号"].ToString();
                            action.Level = StageLevel(t["工作阶段"]);
                            ActionList.Add(action);
                        }
                        else
                        {
                            // The null keeps ActionList aligned by index with TaskList.
                            ActionList.Add(null);
                        }
                    }
                }
                p.TaskList = TaskList;
                p.ActionList = ActionList;
                project = p;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from reading columns, casting or parsing ends here, and only its
                // message is kept.
                ErrMsg = ex.Message;
                project = null;
                return false;
            }
            #endregion
        }

        /// <summary>
        /// The level of a task or an action is the number of dashes in its stage code, so "1-2-3"
        /// gives 2, and "1" or an empty (DBNull) stage gives 0.
        /// </summary>
        private static int StageLevel(object stage)
        {
            return stage.ToString().Split('-').Length - 1;
        }
    }
}
