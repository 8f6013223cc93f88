/*
 * Shows every department returned by the service in a single grid, loading them asynchronously
 * when the control is created.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.DynamicEntity.EMDataSetClient;
using MinoLix.DynamicEntity.EMDataSetBase;
using System.Collections.Generic;
using DepPerson.DepartmentPersonService;

namespace DepPerson
{
    public partial class Department : UserControl
    {
        public Department()
        {
            InitializeComponent();      
            //加载部门数据
            DepartmentPersonServiceClient emClient = ServiceUtil.GetServiceClient();
            // The request returns at once; the handler below fills the grid when the reply
            // arrives.
            emClient.QueryDepAsync(string.Empty, string.Empty);

            emClient.QueryDepCompleted += new EventHandler<QueryDepCompletedEventArgs>(emClient_QueryDepCompleted);

        }
        private void emClient_QueryDepCompleted(object sender, DepartmentPersonService.QueryDepCompletedEventArgs e)
        {
            
            
            List<object> fromList=new List<object>();
            // An error is shown in a message box; a null result or an empty reply leaves the grid
            // without a source.
            if (e.Error == null)
            {
                if (e.Result == null)
                {
                    return;
                }
                
                EMDataSetResolution emDataSet = new EMDataSetResolution();
                EMDataSet eds = e.Result;
                // The reply is converted into row objects and bound only when it holds at least
                // one row.
                fromList = emDataSet.EMDataSetToList(e.Result);
                if (fromList.Count() > 0)
                    dgFromDep.ItemsSource = fromList;
                
            }
            else
            {
                MessageBox.Show(e.Error.Message.ToString());
            }
        }
    }
}
