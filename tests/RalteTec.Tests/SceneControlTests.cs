/*
 * Drives SceneControl and its 3D edit tools through the native view. A control shown in a form
 * gets a SceneView, checks layer and model ids, and loses the view once the form is disposed.
 * Handlers that the view calls back are invoked by reflection to show the order in which the host
 * and the active tool see input. Pick and cut-surface tools are started, clicked and stopped, and
 * Module1's CreateCutFoldSurf is run on vectors built by hand in one shared low page, with the
 * points and triangles it writes into a GeoAnySurface checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Geometry3D;
using RalteTec.Scene3D;
using RalteTec.Scene3D.Edit3D;
using Xunit;

namespace RalteTec.Tests
{
    public class SceneControlTests
    {
        /// <summary>
        /// Covers both Module1's static CreateCutFoldSurf and the control's instance callback
        /// handlers, in each case only members declared on that type itself.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        static readonly Type Module1 = typeof(SceneControl).Assembly.GetType("Module1");

        /// <summary>
        /// Needs a platform with libc; the hint address and the flag values are passed through as
        /// they stand.
        /// </summary>
        [DllImport("libc")]
        static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

        /// <summary>007 keeps native pointers in 32-bit ints, so blocks its code walks must lie below 2 GB.</summary>
        static readonly IntPtr Low = mmap((IntPtr)0x20000000, (UIntPtr)4096u, 3, 0x22, -1, IntPtr.Zero);

        static unsafe byte* LowBlock()
        {
            // The whole page must fit in a 32-bit int pointer. A failed mmap returns -1, which
            // also fails this range.
            Assert.InRange((long)Low, 1, int.MaxValue - 4096);
            // Every DotVector call reuses the one page, so this clears the previous vector; a
            // vector is only valid until the next DotVector.
            Marshal.Copy(new byte[4096], 0, Low, 4096);
            return (byte*)Low;
        }

        /// <summary>A std vector of D_3DOT in low memory: begin, end and capacity end at 4, 8 and 12, dots from 16.</summary>
        static unsafe IntPtr DotVector(int capacity, params double[] xyz)
        {
            byte* v = LowBlock();
            // Each dot is three doubles, or 24 bytes. For example, capacity 5 with 4 dots (12
            // doubles) gives end = begin + 96 and capacity end = begin + 120. A 4096-byte page
            // holds at most 170 dots after the 16-byte header.
            int begin = (int)v + 16;
            Marshal.Copy(xyz, 0, (IntPtr)begin, xyz.Length);
            *(int*)(v + 4) = begin;
            *(int*)(v + 8) = begin + xyz.Length / 3 * 24;
            *(int*)(v + 12) = begin + capacity * 24;
            return (IntPtr)v;
        }

        /// <summary>
        /// Invokes the static method through reflection, so anything it throws arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        static int Cut(IntPtr box, IntPtr dots, GeoAnySurface surface) =>
            (int)Module1.GetMethod("CreateCutFoldSurf", Hidden).Invoke(null, new object[] { box, dots, surface.Handle });

        /// <summary>Calls a handler of the control that the native view calls back.</summary>
        static object FromView(SceneControl control, string callback, params object[] args) =>
            typeof(SceneControl).GetMethod(callback, Hidden).Invoke(control, args);

        /// <summary>
        /// Show followed by DoEvents creates the control's handle and runs pending messages before
        /// the test. Leaving the using disposes the form together with its child control, which the
        /// first test relies on.
        /// </summary>
        static void InShownForm(Action<SceneControl> test)
        {
            using (var form = new Form())
            {
                var control = new SceneControl();
                form.Controls.Add(control);
                form.Show();
                Application.DoEvents();
                test(control);
            }
        }

        /// <summary>
        /// Every click is at (3, 4), which is the point a pick later reports.
        /// </summary>
        static MouseEventArgs Mouse(MouseButtons button) => new MouseEventArgs(button, 1, 3, 4, 0);

        /// <summary>
        /// Logs each call it receives. OnKeyDown marks the key as handled, and the control's
        /// OnKeyDown returns 1 for that while the tool still gets input.
        /// </summary>
        sealed class LoggingTool : G3DBasTool
        {
            public readonly List<string> Log = new List<string>();
            public override int OnMouseDown(object sender, MouseEventArgs e) { Log.Add("tool down " + e.Button); return 0; }
            public override int OnMouseMove(object sender, MouseEventArgs e) { Log.Add("tool move " + e.Button); return 0; }
            public override int OnKeyDown(object sender, KeyEventArgs e) { e.Handled = true; return 0; }
            public override void Stop() => Log.Add("tool stop");
        }

        [Fact]
        public void ASceneControlShownInAFormMakesItsViewAndChecksMeshLayerAndModelIdsThenReleasesIt()
        {
            // Kept outside the lambda so the control can be checked after its form has been
            // disposed.
            SceneControl shown = null;
            InShownForm(control =>
            {
                shown = control;
                Assert.NotEqual(IntPtr.Zero, control.SceneView);
                Assert.NotNull(control.WpToLp(10, 20));
                Assert.Equal(0u, control.Append("", "material"));
                // Layer index -1 is refused and index 0 accepted, with a null scene argument in
                // both calls.
                Assert.False(control.UpdateScene(null, -1, LayerOperType.SetLayerVisible));
                Assert.True(control.UpdateScene(null, 0, LayerOperType.SetLayerVisible));
                // Likewise model id 0 is refused and 1 accepted.
                Assert.False(control.UpdateScene(null, 0, 0u, ModelOperType.UpdateMdl));
                Assert.True(control.UpdateScene(null, 0, 1u, ModelOperType.UpdateMdl));
            });
            // Disposing the form released the view: SceneView is zero, WpToLp returns null, and
            // RemoveAll fails.
            Assert.Equal(IntPtr.Zero, shown.SceneView);
            Assert.Null(shown.WpToLp(1, 2));
            Assert.False(shown.RemoveAll());
        }

        [Fact]
        public void ViewInputReachesTheHostFirstThenTheActiveToolUntilTheToolStops() => InShownForm(control =>
        {
            var tool = new LoggingTool();
            control.MouseDown += (s, e) => tool.Log.Add("host down " + e.Button);
            Rect jumped = null;
            control.Jumped += (s, e) => jumped = e.rc;
            control.SetActiveTool(tool);
            // A right press from the view raises the control's MouseDown first, giving "host down
            // Right", and then reaches the tool.
            Assert.Equal(1, FromView(control, "OnRMouseDown", 0, 0, 5, 6));
            // No host MouseMove handler is attached, so the only log entry is the tool's, and it
            // carries Middle as the button.
            Assert.Equal(1, FromView(control, "OnMouseMove", 0, 0, 5, 6));
            Assert.Equal(1, FromView(control, "OnKeyDown", (uint)Keys.A, 1u, 0u));
            // Stopping calls the tool's Stop but leaves it as the active tool. After this, a left
            // press reaches only the host, and a key is no longer reported as handled (0).
            control.StopTool();
            Assert.Same(tool, control.GetActiveTool());
            FromView(control, "OnLMouseDown", 0, 0, 1, 1);
            Assert.Equal(0, FromView(control, "OnKeyDown", (uint)Keys.A, 1u, 0u));
            // The four doubles become the Jumped event's Rect in the order xmin, ymin, xmax, ymax:
            // 2.0 arrives as YMin and 3.0 as XMax.
            FromView(control, "OnJumped", 1.0, 2.0, 3.0, 4.0);

            Assert.Equal(new[] { "host down Right", "tool down Right", "tool move Middle", "tool stop", "host down Left" }, tool.Log);
            Assert.Equal(2.0, jumped.YMin);
            Assert.Equal(3.0, jumped.XMax);
        });

        [Fact]
        public void APickToolStartedOnTheViewReportsAnEmptyPickOnLeftMouseUpOnly() => InShownForm(control =>
        {
            var picks = new List<Pick3DEventArgs>();
            // This tool belongs to another control that is never shown and never gets it as active
            // tool; its left release adds nothing to picks.
            var idle = new G3DPickTool(new SceneControl());
            idle.Picked += (s, e) => picks.Add(e);
            idle.Start();
            idle.OnMouseUp(control, Mouse(MouseButtons.Left));
            var pick = new G3DPickTool(control);
            pick.Picked += (s, e) => picks.Add(e);
            pick.Start();
            control.SetActiveTool(pick);
            // Only the left release below yields a pick; the right release is ignored.
            pick.OnMouseDown(control, Mouse(MouseButtons.Left));
            pick.OnMouseUp(control, Mouse(MouseButtons.Right));
            pick.OnMouseUp(control, Mouse(MouseButtons.Left));
            Pick3DEventArgs picked = Assert.Single(picks);
            // The pick reports no success, the click point (3, 4), and an empty selection set.
            Assert.False(picked.IsSuccess);
            Assert.Equal(new Point(3, 4), picked.Point);
            Assert.Equal(0, picked.Sel3DSet.Num);

            // Stop also clears the control's active tool, and a later left release no longer
            // raises Picked.
            pick.Stop();
            Assert.Null(control.GetActiveTool());
            pick.OnMouseUp(control, Mouse(MouseButtons.Left));
            Assert.Single(picks);
            pick.Dispose();
        });

        [Fact]
        public void ACutSurfaceToolFinishesNothingWhenRightClickedWithoutAFoldLine() => InShownForm(control =>
        {
            var cut = new G3DMakeCutSurface(control);
            int finished = 0;
            cut.Finish += (s, e) => finished++;
            cut.Start();
            control.SetActiveTool(cut);
            // Start has created the tool's native handle by this point.
            Assert.NotEqual(IntPtr.Zero, cut.Handle);
            // A right release with no fold line drawn returns 0 and raises no Finish.
            Assert.Equal(0, cut.OnMouseUp(control, Mouse(MouseButtons.Right)));
            Assert.Equal(0, finished);
            cut.Stop();
            Assert.Null(control.GetActiveTool());
            cut.Dispose();
        });

        [Fact]
        public unsafe void ACutSurfaceIsAFanOverTheClosedFoldLineOrAWallBetweenTheBoxHeights()
        {
            using (var surface = new GeoAnySurface())
            {
                // A single dot yields -1, and no box is given.
                Assert.Equal(-1, Cut(IntPtr.Zero, DotVector(1, 0, 0, 0), surface));

                // Four dots trace three sides of a unit square with room for five. Cut appends a
                // fifth dot, so end - begin grows to 5 * 24 = 120 bytes and the surface has 5
                // points. The triangles fan out from point 0 as (0,1,2) and (0,2,3).
                IntPtr open = DotVector(5, 0, 0, 0, 1, 0, 0, 1, 1, 0, 0, 1, 0);
                Assert.Equal(1, Cut(IntPtr.Zero, open, surface));
                Assert.Equal(5 * 24, Marshal.ReadInt32(open, 8) - Marshal.ReadInt32(open, 4));
                Assert.Equal(5, surface.GetPointNum());
                Assert.Equal(new uint[] { 0, 1, 2, 0, 2, 3 }, surface.GetTriangles());

                // Only indexes 2 and 5 of the six floats are set; the wall's points take Z 7 from
                // index 5 and Z -5 from index 2.
                float* box = stackalloc float[6];
                box[2] = -5;
                box[5] = 7;
                // Three collinear dots at x 0, 1 and 2 give six points. Point 0 sits at Z 7, and
                // point 3 at x 2 is where the return row starts, which ends at point 5 with x 0
                // and Z -5.
                Assert.Equal(1, Cut((IntPtr)box, DotVector(3, 0, 0, 0, 1, 0, 0, 2, 0, 0), surface));
                Dots3D points = surface.GetPoints();
                Assert.Equal(6, points.Count);
                Assert.Equal(7, points.GetItem(0).Z);
                Assert.Equal(2, points.GetItem(3).X);
                Assert.Equal(-5, points.GetItem(5).Z);
                Assert.Equal(0, points.GetItem(5).X);
                // Point i pairs with point 5 - i (0-5, 1-4, 2-3), with two triangles for each of
                // the two segments.
                Assert.Equal(new uint[] { 0, 5, 1, 5, 1, 4, 1, 4, 2, 4, 2, 3 }, surface.GetTriangles());
            }
        }
    }
}
