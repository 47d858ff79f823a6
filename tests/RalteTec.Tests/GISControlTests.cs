/*
 * Drives the GISControl WinForms controls in real forms. Each control is docked into a Form,
 * shown, and the message queue is pumped so the control creates its native view before a test
 * runs. Private callbacks and fields are reached by reflection: FromView calls the handlers the
 * view would call, and Field reads internal state. The logging tools record their Active,
 * Unactive, Cancel and PreRefresh events in order. The tests then compare those sequences to show
 * how SetBasTool moves tools between the active and old slots, and how the drawing tools respond
 * to clicks, moves and keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Map = RalteTec.GeoMap.Map;
using RalteTec.GISControl;
using Xunit;

namespace RalteTec.Tests
{
    // The jobs of part 005: a MapControl docked in a form and shown (as programs 001 and 009 use it), its
    // properties kept in the native view, the tool slots of SetBasTool, the view's input and refresh callbacks,
    // the big cross and a drawing tool; the layout, preview and attribute controls shown in a form.
    public class GISControlTests
    {
        /// <summary>
        /// DeclaredOnly is added inside FromView, so it finds only handlers declared on the
        /// control's own class.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Disposing the form disposes its child controls, so a control is torn down when the test
        /// action returns. The disposal tests check state after this point.
        /// </summary>
        static void Shown<C>(C control, Action<C> test) where C : Control
        {
            using (var form = new Form())
            {
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.Show();
                // Pumping pending messages lets handle creation and showing finish before the test
                // action runs.
                Application.DoEvents();
                test(control);
            }
        }

        static void InShownForm(Action<MapControl> test) => Shown(new MapControl(), test);

        /// <summary>Calls a handler of the control that the native view calls back.</summary>
        static object FromView(object control, string callback, params object[] args) =>
            control.GetType().GetMethods(Hidden | BindingFlags.DeclaredOnly)
                .Single(m => m.Name == callback && m.GetParameters().Length == args.Length).Invoke(control, args);

        /// <summary>
        /// Reads a private instance field by its exact name. The cast throws if the field's type is
        /// not T.
        /// </summary>
        static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, Hidden).GetValue(owner);

        /// <summary>The snap text's font comes from the control's environment, which the kernel would fill.</summary>
        static void GiveTheSnapTextAFont(MapControl c) => Assert.True(c.GisEnvironment.SetSnapParam(
            new RalteTec.GeoMap.EditUtility.SnapDefParam { FontFamilyName = "DejaVu Sans", FontSize = 12 }));

        /// <summary>
        /// Gives a single left click at (x, y) with a wheel delta of 0.
        /// </summary>
        static MouseEventArgs At(int x, int y) => new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);

        /// <summary>
        /// Logs mouse downs and wheel turns. It claims the context menu only when x is above 10,
        /// and its sub type can be set so SetBasTool can tell two ToolA instances apart.
        /// </summary>
        class ToolA : GISBasTool
        {
            public readonly List<string> Log = new List<string>();
            readonly int sub;
            public ToolA(int sub = 0) { this.sub = sub; Hook(this, Log); }
            public override int SubType => sub;
            public override int OnMouseDown(object s, MouseEventArgs e) { Log.Add("down " + e.Button + e.X); return 0; }
            public override int OnMouseWheel(object s, MouseEventArgs e) { Log.Add("wheel " + e.Delta); return 0; }
            public override int OnKeyDown(object s, KeyEventArgs e) => 0;
            public override int OnContextMenu(int x, int y) => x > 10 ? 1 : 0;
        }
        /// <summary>
        /// A separate type with the same behaviour, so SetBasTool treats it as a different tool.
        /// </summary>
        class ToolB : ToolA { }
        /// <summary>
        /// A sketch tool whose Zoom, Move and Rotate all refuse, hooked to the same event log.
        /// </summary>
        class Sketch : SketchTool
        {
            public readonly List<string> Log = new List<string>();
            public Sketch(MapControl c) : base(c) { Hook(this, Log); }
            public override bool Zoom(double scale) => false;
            public override bool Move(int x, int y) => false;
            public override bool Rotate(int x, int y, double angle) => false;
        }
        /// <summary>
        /// Each event appends one word, so the log shows the exact order in which a tool was
        /// activated, set aside, cancelled or refreshed.
        /// </summary>
        static void Hook(GISBasTool t, List<string> log)
        {
            t.Active += (s, e) => log.Add("active");
            t.Unactive += (s, e) => log.Add("unactive");
            t.Cancel += (s, e) => log.Add("cancel");
            t.PreRefresh += (s, e) => log.Add("pre");
        }

        [Fact]
        public void AMapControlShownInAFormMakesItsViewPassesItTheKeptSettingsAndDropsItWhenDisposed()
        {
            // The real-time mode is set before the control has a view. After showing, the control
            // reports modeIntelligent, so this setting does not reach the view.
            var control = new MapControl { MapRefreshMode = ViewRefreshMode.modeRealTime };
            Shown(control, c =>
            {
                // The view is made on the control's own window handle.
                Assert.Equal(c.Handle, c.ViewHandle);
                Assert.NotNull(c.Transformation);
                Assert.NotNull(c.SketchList);
                Assert.True(c.MouseWheelZoom);
                Assert.Equal(ViewRefreshMode.modeIntelligent, c.MapRefreshMode);
                c.MouseWheelZoom = false;
                c.MapRefreshMode = ViewRefreshMode.modeRealTime;
                c.BigCrossCursor = true;
                Assert.False(c.MouseWheelZoom);
                Assert.Equal(ViewRefreshMode.modeRealTime, c.MapRefreshMode);
                Assert.True(c.BigCrossCursor);
            });
            // After the form is disposed, the view handle is zero, the transformation is gone, the
            // cross is off and scaling fails.
            Assert.Equal(IntPtr.Zero, control.ViewHandle);
            Assert.Null(control.Transformation);
            Assert.False(control.BigCrossCursor);
            Assert.False(control.SetMapScale(1000));
        }

        [Fact]
        public void TheActiveMapKeepsOneWrapperPerNativeMapAndEachChangeIsRaisedButOnlyWithAView()
        {
            int changes = 0;
            var idle = new MapControl();
            idle.ActiveMapChanged += (s, e) => changes++;
            // The idle control is never shown. Setting its map raises no change event, and the
            // tool it is given never becomes active.
            idle.ActiveMap = new Map();
            idle.SetBasTool(new ToolA());
            Assert.Null(idle.ActiveTool);
            InShownForm(c =>
            {
                c.ActiveMapChanged += (s, e) => changes++;
                var map = new Map();
                c.ActiveMap = map;
                Assert.Equal(map.Handle, c.ActiveMap.Handle);
                // Reading the property twice returns the same wrapper object.
                Assert.Same(c.ActiveMap, c.ActiveMap);
                c.ActiveMap = null;
                Assert.Null(c.ActiveMap);
            });
            // Only the two assignments on the shown control count: the map, then null.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void SetBasToolMovesToolsBetweenTheActiveAndOldSlotsAndReportsEachChange() => InShownForm(c =>
        {
            var changes = new List<BasToolChangedEventArgs>();
            c.BasToolChanged += (s, e) => changes.Add(e);
            ToolA a = new ToolA(), a2 = new ToolA(), a3 = new ToolA(1);
            ToolB b = new ToolB();
            // a becomes active. The next call pushes it to the old slot, which cancels it.
            c.SetBasTool(a);
            c.SetBasTool(b);
            c.SetBasTool(a2);                      // the type of the old slot: the slots swap, a comes back
            Assert.Same(a, c.ActiveTool);
            Assert.Same(b, c.OldTool);
            c.SetBasTool(new ToolA());             // the active type and sub-type again: no change
            c.SetBasTool(a3);                      // the active type, another sub-type: a goes, b stays
            Assert.Same(a3, c.ActiveTool);
            Assert.Same(b, c.OldTool);
            // Null empties both slots and cancels the tools in them, a3 and b.
            c.SetBasTool(null);
            Assert.Null(c.ActiveTool);
            Assert.Null(c.OldTool);

            // For a this means activated, cancelled by b, reactivated by the swap, activated again
            // by the same-type call, and cancelled when a3 replaces it.
            Assert.Equal(new[] { "active", "cancel", "active", "active", "cancel" }, a.Log);
            Assert.Equal(new[] { "active", "cancel", "cancel" }, b.Log);
            Assert.Equal(new[] { "active", "cancel" }, a3.Log);
            Assert.Equal(5, changes.Count);
            // The event names the tool passed in, a2, as the new tool, even though a is the tool
            // that became active.
            Assert.Same(a2, changes[2].NewTool);
            Assert.Same(b, changes[2].OldTool);
            // When a3 replaces a, the event reports b, the occupant of the old slot, as the old
            // tool.
            Assert.Same(b, changes[3].OldTool);
            Assert.Null(changes[4].NewTool);
        });

        [Fact]
        public void ASketchToolPutAsideForAnotherToolIsOnlyUnactivatedAndGetsNoRefreshOnceCancelled() => InShownForm(c =>
        {
            var sketch = new Sketch(c);
            var b = new ToolB();
            var refreshes = 0;
            c.PreRefresh += (s, e) => refreshes++;
            c.SetBasTool(sketch);
            c.SetBasTool(b);
            // The first refresh reaches both the sketch in the old slot and b in the active slot.
            FromView(c, "OndataViewPreRefresh", new object[] { null });
            c.SetBasTool(new ToolA());             // b moves to the old slot, cancelled
            // Neither the cancelled b nor the dropped sketch gets a second pre, yet the control's
            // own PreRefresh is raised both times.
            FromView(c, "OndataViewPreRefresh", new object[] { null });
            // When b arrives, the sketch is only unactivated, not cancelled. It is cancelled only
            // when b takes its old slot.
            Assert.Equal(new[] { "active", "unactive", "pre", "cancel" }, sketch.Log);
            Assert.Equal(new[] { "active", "pre", "cancel" }, b.Log);
            Assert.Equal(2, refreshes);
        });

        [Fact]
        public void ViewInputReachesTheHostFirstThenTheActiveToolWhichMayTakeTheContextMenu() => InShownForm(c =>
        {
            var tool = new ToolA();
            c.SetBasTool(tool);
            c.MouseDown += (s, e) => tool.Log.Add("host " + e.Button + e.X);
            c.KeyDown += (s, e) => e.Handled = true;
            uint progress = 0;
            c.ProgressChanged += (s, p) => progress = p;
            // The third callback argument becomes e.X. The view is answered 1 even though ToolA
            // returns 0.
            Assert.Equal(1, FromView(c, "OnLMouseDown", 0, 0, 50, 60));
            Assert.Equal(1, FromView(c, "OnRMouseDown", 0, 0, 7, 8));
            // The second argument becomes the wheel delta. The host has no wheel handler, so only
            // the tool logs.
            Assert.Equal(1, FromView(c, "OnMouseWheel", 0, 120, 1, 1));
            Assert.Equal(0, FromView(c, "OnKeyDown", (uint)Keys.A, 1u, 0u));   // the tool's answer wins
            // ToolA claims the menu only for x above 10, so 20 gives 1 and 5 on the next line
            // gives 0.
            Assert.Equal(1, FromView(c, "OnContextMenu", 20, 5));
            Assert.Equal(0, FromView(c, "OnContextMenu", 5, 5));
            FromView(c, "OnProgressChange", (UIntPtr)42u, UIntPtr.Zero);
            // The host's MouseDown entry comes before the tool's for each click, which shows the
            // host sees input first.
            Assert.Equal(new[] { "active", "host Left50", "down Left50", "host Right7", "down Right7", "wheel 120" }, tool.Log);
            Assert.Equal(42u, progress);
        });

        [Fact]
        public void TheBigCrossFollowsTheMouseAndIsWipedWhenTheToolChanges() => InShownForm(c =>
        {
            c.BigCrossCursor = true;
            // m_old holds the last point where the cross was drawn.
            var cross = Field<CrossDrawTool>(c, "m_drawcross");
            FromView(c, "OnMouseMove", 0, 0, 5, 6);
            Assert.Equal(new Point(5, 6), Field<Point>(cross, "m_old"));
            c.SetBasTool(null);
            // Changing the tool resets the cross to (-1, -1) and clears the control's m_needdraw
            // flag.
            Assert.Equal(new Point(-1, -1), Field<Point>(cross, "m_old"));
            Assert.False(Field<bool>(c, "m_needdraw"));
            cross.Draw(new Point(1, 1));           // the draw flag is off: nothing drawn
            Assert.Equal(new Point(-1, -1), Field<Point>(cross, "m_old"));
        });

        [Fact]
        public void TheLayoutPreviewAndAttributeControlsMakeTheirViewsWhenShownAndTheGridChecksItsValues()
        {
            // The layout control's view uses its own window handle.
            Shown(new LayoutControl(), l => Assert.Equal(l.Handle, l.ViewHandle));
            var preview = new PreviewControl();
            Shown(preview, p => Assert.NotNull(p.Transformation));
            // This is read after the form has been disposed. The preview had a transformation
            // while shown.
            Assert.Equal(IntPtr.Zero, preview.ViewHandle);
            Shown(new AttControl(), a =>
            {
                a.RowHeight = 20;
                // Values out of range are ignored: a height of -1 here and Color.Empty below both
                // leave the earlier value.
                a.RowHeight = -1;
                Assert.Equal(20, a.RowHeight);
                a.GridLineColor = Color.FromArgb(0x40, 0x80, 0xFF);
                a.GridLineColor = Color.Empty;
                Assert.Equal(Color.FromArgb(0x40, 0x80, 0xFF), a.GridLineColor);
            });
        }

        [Fact]
        public void AMapControlNotYetShownHasNoDisplay()
        {
            // Display stays null while no view exists.
            using (var control = new MapControl())
                Assert.Null(control.Display);
        }

        [Fact]
        public void TheLayoutControlReportsTheToolThatWasReplaced()
        {
            Shown(new LayoutControl(), l =>
            {
                var changes = new List<BasToolChangedEventArgs>();
                l.BasToolChanged += (s, e) => changes.Add(e);
                ToolA a = new ToolA();
                ToolB b = new ToolB();
                l.SetBasTool(a);
                l.SetBasTool(b);
                // The second event names b as new and a as the tool it replaced.
                Assert.Same(b, changes[1].NewTool);
                Assert.Same(a, changes[1].OldTool);
            });
        }

        [Fact]
        public void ALineToolReportsTheLengthDrawnSinceItsLastStart() => InShownForm(c =>
        {
            GiveTheSnapTextAFont(c);
            var tool = new RalteTec.GISControl.IATool.IALine(c, null, true, c.Transformation, c.SketchList, false);
            // Starting at -1 makes the assertion fail if RealTimeInfo was never raised.
            double total = -1;
            tool.RealTimeInfo += (s, e) => total = e.TotalLength;
            tool.Start();
            tool.OnMouseDown(c, At(10, 10));
            tool.OnMouseDown(c, At(40, 50));
            tool.OnMouseMove(c, At(40, 80));
            Assert.Equal(80, total);               // 50 to the second vertex, 30 on to the cursor

            tool.Cancel();
            tool.Start();
            tool.OnMouseDown(c, At(0, 0));
            tool.OnMouseMove(c, At(0, 20));
            Assert.Equal(20, total);               // the cancelled line's vertices are gone
        });

        [Fact]
        public void ACircleToolFinishesOnTheRightClickAfterItsCentreAndEscapeDropsTheCircleBeingDrawn() => InShownForm(c =>
        {
            GiveTheSnapTextAFont(c);
            var tool = new RalteTec.GISControl.IATool.IACircle(c, null, false, true, c.Transformation, c.SketchList, false);
            var finished = new List<RalteTec.GeoObjects.Geometry.IGeometry>();
            tool.Finish += (s, e) => finished.Add(e.Geom);
            tool.Start();
            var right = new MouseEventArgs(MouseButtons.Right, 1, 30, 10, 0);

            // A right click before a centre is placed finishes nothing and returns 0.
            Assert.Equal(0, tool.OnMouseUp(c, right));
            tool.OnMouseDown(c, At(10, 10));
            // Escape returns 1 while a circle is being drawn and drops it, so the next right click
            // again returns 0.
            Assert.Equal(1, tool.OnKeyDown(c, new KeyEventArgs(Keys.Escape)));
            Assert.Equal(0, tool.OnMouseUp(c, right));
            Assert.Empty(finished);

            tool.OnMouseDown(c, At(10, 10));
            tool.OnMouseDown(c, At(20, 10));
            // With a centre and a second point placed, the right click finishes exactly one
            // GeoCir.
            Assert.Equal(1, tool.OnMouseUp(c, right));
            Assert.IsType<RalteTec.GeoObjects.Geometry.GeoCir>(Assert.Single(finished));
            // Once the circle is finished, nothing is being drawn, so Escape is not taken.
            Assert.Equal(0, tool.OnKeyDown(c, new KeyEventArgs(Keys.Escape)));
        });

        [Fact]
        public void ABezierToolKeepsEachClickedPointApartFromTheCursor() => InShownForm(c =>
        {
            GiveTheSnapTextAFont(c);
            var tool = new RalteTec.GISControl.IATool.IABezier(c, null, true, c.Transformation, c.SketchList, false);
            tool.Start();
            tool.OnMouseDown(c, At(10, 10));
            tool.OnMouseDown(c, At(40, 50));
            tool.OnMouseMove(c, At(70, 20));
            // Map coordinates are the kernel's, so the points are told apart as objects: the cursor point
            // must not be one of the placed points, nor the placed points one another.
            var pnts = Field<List<RalteTec.GeoObjects.Geometry.Dot>>(tool, "m_pnts");
            var end = Field<RalteTec.GeoObjects.Geometry.Dot>(tool, "m_end");
            // The two clicks add the two placed points. The move changes only m_end.
            Assert.Equal(2, pnts.Count);
            Assert.NotSame(pnts[0], pnts[1]);
            Assert.DoesNotContain(pnts, p => ReferenceEquals(p, end));
        });

        [Fact]
        public void ARectangleToolDropsAFirstRectangleWhoseCornersAllMeet() => InShownForm(c =>
        {
            GiveTheSnapTextAFont(c);
            var tool = new RalteTec.GISControl.IATool.IAVerticIntsectRect(c, null, true, c.Transformation, c.SketchList, false);
            tool.Start();
            // The stand-in's view puts every click at the map origin, so the rectangle has no size.
            tool.OnMouseDown(c, At(10, 10));
            tool.OnMouseDown(c, At(60, 10));
            tool.OnMouseMove(c, At(60, 40));
            // The third click returns 1. With all corners equal, the point list is emptied and no
            // zero-size rectangle is kept.
            Assert.Equal(1, tool.OnMouseDown(c, At(60, 40)));
            Assert.Empty(Field<List<RalteTec.GeoObjects.Geometry.Dot>>(tool, "m_pnts"));
        });
    }
}
