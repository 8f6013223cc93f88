/*
 * Checks two navigation parts of the site without a running server. The first test builds the
 * navigation tree page without its constructor and sets its tree, session and private rights and
 * icon fields by reflection. It then calls the private CreateTreeNode with menu rows and renders
 * the tree to see which functions became nodes. The accordion tests put each menu inside a naming
 * container and check that the ids the items name match the ids actually rendered.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Web.UI;
using DevExpress.Web;
using MinoLix.EMData;
using MinoLix.EMSession;
using Mirono.DEO.Typed;
using Xunit;

namespace MinoLix.Tests.DataVind
{
    /// <summary>
    /// The navigation tree page (WebPage/Main/NavTreeList.aspx): its menu node built from given menu rows and the
    /// session's rights, rendered by its tree. And the accordion menus (EMAccordion, EMJqAccordion): their items rendered in a page part.
    /// </summary>
    public class NavTreeTests
    {
        /// <summary>
        /// Exposes the page's FunTree as Tree, so the test can give an uninitialized page a tree
        /// and render it afterwards.
        /// </summary>
        class NavTree : WebPage_Main_NavTreeList
        {
            public ASPxTreeView Tree { get { return FunTree; } set { FunTree = value; } }
        }

        /// <summary>
        /// Looks the field up on WebPage_Main_NavTreeList, not on NavTree, because reflection on a
        /// derived type does not return a base class's private fields. A wrong name makes GetField
        /// return null, and SetValue then throws.
        /// </summary>
        static void Set(object page, string field, object value)
        {
            typeof(WebPage_Main_NavTreeList).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, value);
        }

        /// <summary>
        /// One rights row: the function id and whether browsing it is granted.
        /// </summary>
        static PopedomOperate Right(int funId, bool browse)
        {
            PopedomOperate op = new PopedomOperate();
            op.FunctionID = funId;
            op.Browse = browse;
            return op;
        }

        [Fact]
        public void MenuNodeHoldsThePermittedFunctionsInTheSessionLanguage()
        {
            // made without its constructor: EMBasePage's opens the application server's channel from the web settings
            NavTree page = (NavTree)FormatterServices.GetUninitializedObject(typeof(NavTree));
            page.Tree = new ASPxTreeView { ID = "FunTree" };
            System.Xml.XmlDocument session = new System.Xml.XmlDocument();
            session.LoadXml("<EMSession><Language>English</Language></EMSession>");
            // The session's Language is English, so the node texts are expected to be the English
            // names.
            page.EMSessionBaseInfo = new EMSessionBaseInfo(session);
            Set(page, "NodeImg", "../Images/NavListIcon.gif");
            // Function 101 is browsable and 102 is listed but not browsable, while 103 has no
            // rights row at all.
            Set(page, "EntitySetOp", new EntitySet<PopedomOperate>(new[] { Right(101, true), Right(102, false) }));

            DataTable menu = new DataTable();
            foreach (string c in new[] { "功能编号", "中文功能名称", "英文功能名称", "繁体功能名称" }) menu.Columns.Add(c);
            menu.Rows.Add("101", "合同签订", "Sign", "合同簽訂");
            menu.Rows.Add("102", "合同变更", "Change", "合同變更");   // no right granted
            menu.Rows.Add("103", "合同归档", "File", "合同歸檔");     // not in the rights at all
            // A menu row with an empty function number, which must not become a node either.
            menu.Rows.Add("", "空", "Empty", "空");
            // The private method gets the menu rows, the group's Chinese name and its English
            // name, and returns the group node that is added as the tree's root.
            TreeViewNode node = (TreeViewNode)typeof(WebPage_Main_NavTreeList)
                .GetMethod("CreateTreeNode", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(page, new object[] { menu.Select(), "合同", "Contracts" });
            page.Tree.Nodes.Add(node);

            StringWriter html = new StringWriter();
            page.Tree.RenderControl(new HtmlTextWriter(html));
            // Collects every data-name attribute in rendered order, one per function node.
            string[] names = Regex.Matches(html.ToString(), "data-name=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();

            // Of the four rows only 101 survives, and its data-name is the id followed by the
            // English name twice.
            Assert.Equal(new[] { "101|Sign|Sign" }, names);
            Assert.Contains(">Contracts</a>", html.ToString());
            Assert.Contains("<img src=\"../Images/NavListIcon.gif\" alt=\"\" />Sign</a>", html.ToString());
        }

        // a page part with its own ids, as a user control or a master page's content is
        class Part : Control, INamingContainer
        {
        }

        [Fact]
        public void AccordionItemNamesTheIdOfItsContentPanelAsRenderedInsideAPagePart()
        {
            // Because Part is a naming container, the ids of controls inside it are rendered with
            // the "part_" prefix.
            Part part = new Part { ID = "part" };
            EMAccordion menu = new EMAccordion { ID = "menu" };
            part.Controls.Add(menu);
            // The three AddItem overloads are numbered in the order they are called, giving
            // ContentDivId1, ContentDivId2 and ContentDivId3.
            menu.AddItem("Contracts", "onclick", "ShowMenu(this)");
            menu.AddItem("Contract", "Sign", "onclick", "ShowMenu(this)");
            menu.AddItem("Files", "onclick", "ShowMenu(this)", 120);

            StringWriter html = new StringWriter();
            part.RenderControl(new HtmlTextWriter(html));
            string[] named = Regex.Matches(html.ToString(), "ContentDivId=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();

            Assert.Equal(new[] { "part_ContentDivId1", "part_ContentDivId2", "part_ContentDivId3" }, named);
            // Each named id must also be the id of a rendered div, so every item points at a panel
            // that exists.
            foreach (string id in named) Assert.Contains("<div id=\"" + id + "\"", html.ToString());
        }

        [Fact]
        public void JqAccordionItemNamesItsOwnIdAsRenderedInsideAPagePart()
        {
            Part part = new Part { ID = "part" };
            EMJqAccordion menu = new EMJqAccordion { ID = "menu" };
            part.Controls.Add(menu);
            menu.AddItem("101,项目表", "Projects", "onclick", "creatTreeList(this)");

            StringWriter html = new StringWriter();
            part.RenderControl(new HtmlTextWriter(html));

            // The jQuery accordion item's own anchor carries the prefixed id that its ContentDivId
            // attribute names.
            Assert.Contains("<a id=\"part_ContentDivId1\"", html.ToString());
            Assert.Contains("ContentDivId=\"part_ContentDivId1\"", html.ToString());
        }
    }
}
