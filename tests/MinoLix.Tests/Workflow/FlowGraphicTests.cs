using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using MinoLix.Biz.WorkFlow.FlowGraphic;
using MinoLix.BussinessCooperation.WorkFlowLib.FlowGraphic;
using Xunit;

namespace MinoLix.Tests.Workflow
{
    public class FlowGraphicTests
    {
        [Fact]
        public void NodesAreDrawnDownTheChartWithTheCarbonCopyPostBesideThem()
        {
            using (var bitmap = new Bitmap(490, 300))
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                new NodeDrawer { WrittedChar = "开始节点", CenterPoint = new Point(140, 40), MyGraphic = g }.Draw();
                Assert.Equal(new Point(140, 65), ParameterConfiguration.PrePoint);
                new NodeDrawer { WrittedChar = "中间节点", ExamType = "审批", StationName = "财务", Step = 2, CenterPoint = new Point(140, 140), MyGraphic = g }.Draw();
                Assert.Equal(new Point(140, 165), ParameterConfiguration.PrePoint);

                // start node fill, approval diamond fill at its centre, yellow carbon-copy box to the right
                Assert.Equal(ColorTranslator.FromHtml("#84c972").ToArgb(), bitmap.GetPixel(80, 40).ToArgb());
                Assert.Equal(ParameterConfiguration.BodyColor.ToArgb(), bitmap.GetPixel(90, 140).ToArgb());
                Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(140 + 180 + 60, 135).ToArgb());
                // the arrow from the start node reaches down to the diamond
                Assert.NotEqual(Color.White.ToArgb(), bitmap.GetPixel(140, 90).ToArgb());
            }
        }

        [Fact]
        public void TakingTheFlowImageReleasesTheDrawersBitmap()
        {
            // the drawer as its constructor leaves it, without the workflow engine it reads
            var drawer = (DrawEntireFlow)FormatterServices.GetUninitializedObject(typeof(DrawEntireFlow));
            var bitmap = new Bitmap(490, 100);
            typeof(DrawEntireFlow).GetField("bitmap", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(drawer, bitmap);
            typeof(DrawEntireFlow).GetField("myGraphic", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(drawer, Graphics.FromImage(bitmap));

            Assert.NotEmpty(drawer.ObtainBinaryImage());
            // a released bitmap has no size left to read
            Assert.ThrowsAny<ArgumentException>(() => bitmap.Width);
        }
    }
}
