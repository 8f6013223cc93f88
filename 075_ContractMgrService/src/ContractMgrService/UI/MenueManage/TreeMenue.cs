/*
 * Shows the three menu levels as a tree, built once when the form loads. For each group row it
 * queries that group's menus by GroupID, and for each menu it queries that menu's functions by
 * menu name. That is one query for the groups, one per group and one per menu.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MinoLix.DAL.MenueManageDAL;

namespace ContractMgrService.UI.MenueManage
{
    /// <summary>
    /// 菜单树: the three menu levels as they stand in the database, group (EMsysModuleGroup) over
    /// menu (EMsysMenuList) over function (TirdMenueView).
    /// </summary>
    public class TreeMenue : Form
    {
        MenueDal dal = new MenueDal();
        TreeView tree = new TreeView();

        public TreeMenue()
        {
            tree.Dock = DockStyle.Fill;
            Controls.Add(tree);
            Text = "菜单树";
            Load += new EventHandler(TreeMenue_Load);
        }

        private void TreeMenue_Load(object sender, EventArgs e)
        {
            try
            {
                foreach (DataRow group in dal.firstmennueselect().Tables[0].Rows)
                {
                    TreeNode groupNode = tree.Nodes.Add(group["功能组"].ToString());
                    foreach (DataRow menu in dal.secondmenueselect(group["GroupID"].ToString()).Tables[0].Rows)
                    {
                        string menuName = menu["菜单名称"].ToString();
                        TreeNode menuNode = groupNode.Nodes.Add(menuName);
                        // Functions are fetched by the menu's display name, the same key that
                        // ThirdMenueAdd stores as menuename.
                        foreach (DataRow function in dal.Thirdmennueselect(menuName).Tables[0].Rows)
                        {
                            menuNode.Nodes.Add(function["功能名称"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed query stops the build and leaves the nodes added so far in the tree.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
