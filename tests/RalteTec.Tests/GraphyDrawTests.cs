using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GraphyDraw;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GISControl;
using Xunit;

namespace RalteTec.Tests
{
    // The jobs of 001_GraphyDraw's Form1: the form is shown as the start shows it (which raises its Load),
    // the buttons are pressed and the mouse handlers fed. With the kernel a stand-in nothing is drawn; what
    // is asserted is what the program computes: the vertices the mouse modes collect and the pen it sets.
    public class GraphyDrawTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly Form1 form = new Form1();

        public GraphyDrawTests()
        {
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private T Field<T>(string name) => (T)typeof(Form1).GetField(name, Private).GetValue(form);
        private C Find<C>(string name) where C : Control => (C)form.Controls.Find(name, true).Single();
        private MapControl Map => Field<MapControl>("mapControl1");
        private void Press(string button) => typeof(Button).GetMethod("OnClick", Private).Invoke(Find<Button>(button), new object[] { EventArgs.Empty });
        private void Mouse(string handler, MouseButtons button, int x, int y) =>
            typeof(Form1).GetMethod(handler, Private).Invoke(form, new object[] { Map, new MouseEventArgs(button, 1, x, y, 0) });
        private void Down(MouseButtons button, int x = 0, int y = 0) => Mouse("mapControl1_MouseDown", button, x, y);
        private void Move(int x = 0, int y = 0) => Mouse("mapControl1_MouseMove", MouseButtons.None, x, y);
        private GeoVarLine Line => Field<GeoVarLine>("line");

        [Fact]
        public void LoadPutsTheMapControlInTheFormAndTakesItsDisplay()
        {
            Assert.Same(Map, Field<SplitContainer>("splitContainer1").Panel2.Controls.OfType<MapControl>().Single());
            Assert.NotNull(Field<RalteTec.GeoMap.Display>("disp"));
            Assert.NotNull(Map.Transformation);
            Assert.Equal(new[] { 6, 184, 3 }, Field<RalteTec.GeoObjects.Info.LinInfo>("info").OutClr);   // pen colour box
        }

        [Fact]
        public void PointModeDrawsEachLeftClickAndKeepsTheContextMenuOff()
        {
            Press("btnDrawPoint");
            Assert.Equal(1, Field<int>("flag"));
            Down(MouseButtons.Left, 10, 20);
            Assert.False(Map.ShowContextMenu);
            Assert.Equal(0, Line.DotNum);              // a point collects no vertex
            Down(MouseButtons.Right, 10, 20);
            Assert.True(Map.ShowContextMenu);       // no line or region open: the menu is left on
        }

        [Fact]
        public void PolylineModeCollectsTheLeftClicksAndRightClickFinishes()
        {
            Press("btnDrawVarLine");
            Assert.Equal(new[] { 6, 184, 3 }, Field<RalteTec.GeoObjects.Info.LinInfo>("info").OutClr);
            Assert.Equal(new[] { 5f, 2f, 2f }, Field<RalteTec.GeoObjects.Info.LinInfo>("info").OutPenW);
            Down(MouseButtons.Left, 10, 20);
            Move(30, 40);
            Assert.True(Field<bool>("isFirstClick"));
            Down(MouseButtons.Left, 30, 40);
            Move(50, 60);
            var line = Line;
            Assert.Equal(2, line.DotNum);
            Assert.True(Field<bool>("isDispLine"));
            Assert.NotSame(Field<Dot>("StartDot"), Field<Dot>("MoveDot"));   // the rubber band runs from the last vertex to the cursor
            Down(MouseButtons.Right, 50, 60);
            Assert.False(Map.ShowContextMenu);
            Assert.False(Field<bool>("isDispLine"));
            Assert.False(Field<bool>("isFirstClick"));
            Assert.NotSame(line, Line);
            Assert.Equal(0, Line.DotNum);              // the next line starts afresh
        }

        [Fact]
        public void RegionModeKeepsTheFirstVertexToCloseTheRegion()
        {
            Press("btnDrawReg");
            Assert.Equal(3, Field<int>("flag"));
            Down(MouseButtons.Left, 10, 5);
            Move(11, 6);
            var first = Field<Dot>("StartDot");
            Assert.Same(first, Field<Dot>("PolyFirstDot"));   // kept on the first move, for the closing edge
            for (int i = 2; i <= 3; i++)
            {
                Down(MouseButtons.Left, 10 * i, 5 * i);
                Move(10 * i + 1, 5 * i + 1);
            }
            Assert.Equal(3, Line.DotNum);
            Assert.Same(first, Field<Dot>("PolyFirstDot"));
            Assert.NotSame(first, Field<Dot>("StartDot"));
            Down(MouseButtons.Right);
            Assert.False(Field<bool>("isDispPoly"));
            Assert.Equal(0, Line.DotNum);
        }
    }
}
