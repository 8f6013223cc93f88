/*
 * Renders a workflow template's steps as a vertical chart and returns it as GIF bytes. The
 * constructor asks the workflow engine for the template's steps as XML, turns them into a DataSet
 * and sizes a white, anti-aliased bitmap with one 100-pixel band per step. EvaluateToList hands
 * each step row to a NodeDrawer that shares the same Graphics. ObtainBinaryImage saves the result
 * and disposes the drawing surface, so the calls must come in that order and the image can be
 * taken only once.
 */
using System;
using System.Drawing;
using System.Data;
using System.IO;
using MinoLix.BussinessCooperation.WorkFlowLib.FlowGraphic;
using MinoLix.Biz.WorkFlow;
using MinoLix.Biz.WorkFlow.FlowGraphic;
using MinoLix.Util.Xml;

namespace MinoLix.BussinessCooperation.WorkFlowLib.FlowGraphic
{
    /// <summary>
    /// 绘制工作流程图的类。
    /// 通过构造函数的 “工作流ID”得到模拟流程的字符串，然后利用EvaluateToList()这个类把对应的节点生成最终的绘图格式。
    /// 调用ObtainBinaryImage()方法得到字节数组
    /// </summary>
    public class DrawEntireFlow
    {
        private Bitmap bitmap;
        private Point centerPoint;
        private Graphics myGraphic;
        private Pen pen;
        private Brush brush;
        private DataSet tempDs;

        /// <summary>
        /// 通过构造函数的 “工作流ID”得到模拟流程的字符串，初始化画图格式
        /// </summary>
        /// <param name="workFlowID"></param>
        public DrawEntireFlow(string workFlowID)
        {
            string flowMsg;
            string xmlEmpInfo;
            IWorkFlowEngine wo = new WorkFlowEngine();
            wo.GetFlowStepByTemplate(workFlowID,out flowMsg, out xmlEmpInfo);
            // Only the first table of the converted DataSet supplies the steps.
            tempDs = DSXmlConvertor.GetDSFromXml(flowMsg);

            int row_height = ParameterConfiguration.Height + ParameterConfiguration.LengthOfDrowDownArrowLine;
            // Width is 100 * 4 + 90 = 490 and height is steps * 100, so three steps give 490 by
            // 300; a template with no steps gives height 0, which Bitmap rejects with
            // ArgumentException.
            bitmap = new Bitmap(ParameterConfiguration.Width * 4 + 90, tempDs.Tables[0].Rows.Count * row_height);
            myGraphic = Graphics.FromImage(bitmap);
            myGraphic.Clear(Color.White);
            myGraphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;//使绘图质量最高，即消除锯齿
            // Centre of the first node; later nodes move straight down from here.
            centerPoint = new Point(140, 40);
        }

        /// <summary>
        /// 依次把DataSet表中的数据映射到绘图结构里送去绘制
        /// </summary>
        public void EvaluateToList()
        {
            int nextStep = 0;
            for (int i = 0; i < tempDs.Tables[0].Rows.Count; i++)
            {
                NodeDrawer nodeShow = new NodeDrawer();
                DataRow drNode = tempDs.Tables[0].Rows[i];
                // int.Parse throws on a missing or non-numeric step number.
                nodeShow.Step = int.Parse(drNode["流程步骤编号"].ToString());
                nodeShow.ExamType = drNode["审批方式"].ToString();
                nodeShow.MyGraphic = this.myGraphic;
                nodeShow.NextStep = nextStep;
                nodeShow.StationName = drNode["审批岗位名称"].ToString();
                nodeShow.WrittedChar = drNode["节点类别"].ToString();

                int x = centerPoint.X;
                // Example: rows 0, 1 and 2 are centred at y 40, 140 and 240, one per 100-pixel
                // band.
                int y = centerPoint.Y + (i) * (ParameterConfiguration.LengthOfDrowDownArrowLine + ParameterConfiguration.Height);
                nodeShow.CenterPoint = new Point(x, y);
                // Draws onto the shared Graphics, so this must run before ObtainBinaryImage
                // disposes it.
                nodeShow.Draw();
            }
        }

        /// <summary>
        /// 得到被绘制的流程图
        /// </summary>
        public byte[] ObtainBinaryImage()
        {
            MemoryStream stream = new MemoryStream();
            // The bitmap is encoded as GIF into memory, and the whole stream is then copied into
            // the returned array.
            this.bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Gif);

            byte[] binaryImage = new byte[stream.Length];
            stream.Position = 0;
            stream.Read(binaryImage, 0, Convert.ToInt32(stream.Length));
            stream.Close();
            // The image is the drawer's last step, so its drawing surface and bitmap are released
            // here rather than left to the finalizer.
            myGraphic.Dispose();
            bitmap.Dispose();

            return binaryImage;
        }
    }
}
