/*
 * Shows an About box for the application: a version line, a grey panel of centred coloured text,
 * and two centred buttons, one opening a web page and one setting the dialog result to Ok. Each
 * frame, DrawDialogBody first queues a native draw callback on ImGui's foreground draw list and
 * passes a GCHandle to this dialog as its argument. The static SetAboutBoxZDepth turns that handle
 * back into the dialog and applies the stored rasterizer state through the render manager's
 * device. CloseDialog clears the handle's target, so a callback still queued from the last frame
 * finds null and does nothing.
 */
using System;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using GameToolsDotNet.Rendering.DirectX;
using Vector2 = SharpDX.Vector2;
using System.Reflection;
using SharpDX.Direct3D11;
using Color = SharpDX.Vector4;
using ImGuiNET;
using System.Runtime.InteropServices;
using GameToolsDotNet.Rendering.ImGuiUI;
using System.Diagnostics;


namespace Prometheus.Rendering.UI.Dialogs
{
    public class AboutDialog : ImGuiDialogBox
    {
        private readonly Color ColorBlack = new Color(0f, 0f, 0f, 1f);
        private readonly Color ColorBlue = new Color(0f, 0f, 1f, 1f);
        private readonly Color ColorGreen = new Color(0f, 1f, 0f, 1f);
        private readonly Color ColorYellow = new Color(1f, 1f, 0f, 1f);

        private RenderManager renderManager;
        /// <summary>
        /// Allocated once in the constructor; its pointer form is the argument handed to
        /// SetAboutBoxZDepth, and CloseDialog sets its target to null.
        /// </summary>
        private GCHandle instanceHandle;
        private RasterizerState rasterState;
        /// <summary>
        /// Kept in a field so the delegate stays reachable while ImGui holds the native function
        /// pointer made from it, since a pointer to a collected delegate would be invalid.
        /// </summary>
        private ImDrawList_UserCallback drawCallback = new ImDrawList_UserCallback(SetAboutBoxZDepth);

        public AboutDialog(RenderManager renderManager, RasterizerState rasterState) : base("About Prometheus")
        {
            this.renderManager = renderManager;
            this.rasterState = rasterState;
            Size = new Vector2(650, 400);
            MinimumSize = new Vector2(650, 400);
            instanceHandle = GCHandle.Alloc(this);
        }

        protected override void DrawDialogBody()
        {
            // Fix depth buffer for ABOUT box window
            ImGui.GetForegroundDrawList().AddCallback(Marshal.GetFunctionPointerForDelegate(drawCallback), GCHandle.ToIntPtr(instanceHandle));
            // Queued after the callback on the same foreground list, so it is drawn under the
            // rasterizer state the callback sets; it spans from the window's top-left corner to
            // that corner plus the window size.
            ImGui.GetForegroundDrawList().AddRectFilled(ImGui.GetWindowPos(), ImGui.GetWindowPos() + ImGui.GetWindowSize(), 0x01000000); // dark background

            // Prometheus Version
            CenterText(ColorBlack, $"Prometheus Pre-Alpha v{Assembly.GetExecutingAssembly().GetName().Version}");

            // ABOUT TEXT
            ImGui.PushStyleColor(ImGuiCol.ChildBg, 0xFFA0A0A0);
            // We are giving it negative values for width so it is aligned
            // with the rest of the composition, and to align it with elements below it
            // We take the negative width and add to it the height of the buttons
            // below it and give it a little bit of spaceing between it
            var height = ImGui.GetWindowHeight() - 90;
            // At the minimum 400 pixel height the panel is 310 pixels tall, which leaves room for
            // the separator and buttons placed 40 pixels above the window bottom.
            ImGui.BeginChild("about_text", new Vector2(-1, height), true);
            // Zero item spacing packs the centred lines together; it is popped before EndChild and
            // the colour after it, matching the push order.
            ImGui.PushStyleVar(ImGuiStyleVar.ItemSpacing, new Vector2(0.0f, 0.0f));
            ImGui.TextWrapped("Prometheus took hundreds of hours of work across multiple years to create. While it may not look like much, this application is a labor of love for a Halo modding community that no longer exists. Inspired by the countless people before me who made Halo modding what it is today, I set out to achieve everything we once couldn't. It's 20 years too late but I finally did it, custom BSPs, animations, models, sounds, AI pathfinding, and the swankiest BSP viewer the world has ever seen. Now the only thing missing is someone to use it...");
            ImGui.NewLine();
            CenterText(ColorBlack, "This application is dedicated to the Halo modders of yesterday.");
            ImGui.NewLine();
            CenterText(ColorBlue, "Shout out to all the OG members of HaloMods!");
            CenterText(ColorBlue, "(except SampleUser, fuck SampleUser...)");
            ImGui.NewLine();
            CenterText(ColorGreen, "Shout out to all the members of RemnantMods!");
            ImGui.NewLine();
            CenterText(ColorYellow, "Shout out to ExampleModder/ExampleTeam!");
            CenterText(ColorYellow, "(I stole your app name but it's been 20 years and your lease expired :p)");
            ImGui.PopStyleVar();
            ImGui.EndChild();
            ImGui.PopStyleColor();

            // ACCEPT AND CANCEL BUTTONS
            var buttonOffset = 0.0f;
            var buttonSize = 90.0f;
            // With an inner spacing of 4 the buttons take 184 pixels, so a 650 wide window gives
            // an offset of 325 - 92 = 233; if the window is not wider than the buttons the offset
            // stays 0.
            var totalButtonSize = buttonSize * 2 + ImGui.GetStyle().ItemInnerSpacing.X;
            var parent = ImGui.GetWindowSize();
            if (parent.X > totalButtonSize)
            {
                buttonOffset = (parent.X / 2) - (totalButtonSize / 2);
            }
            ImGui.SetCursorPosY(parent.Y - 40);
            ImGui.Separator();
            ImGui.SetCursorPosX(buttonOffset);
            if (ImGui.Button("Why we mod", new Vector2(buttonSize, 0)))
            {
                Process.Start("https://www.youtube.com/watch?v=5HptMIgQN_k");
            }
            ImGui.SameLine();
            if (ImGui.Button("Ok", new Vector2(buttonSize, 0)))
            {
                this.Result = ImGuiDialogBoxResult.Ok;
            }
        }

        public override void CloseDialog()
        {
            // The frame that closes the dialog still holds the depth callback with this handle, so the handle
            // stays valid and the callback finds no dialog.
            instanceHandle.Target = null;
            base.CloseDialog();
        }

        private static void SetAboutBoxZDepth(IntPtr arg)
        {
            // Set depth on this drawlist to front
            AboutDialog instance = (AboutDialog)GCHandle.FromIntPtr(arg).Target;
            if (instance == null)
                return;

            instance.renderManager.Device.ImmediateContext.Rasterizer.State = instance.rasterState;
        }

        private void CenterText(Color color, string text)
        {
            var textSize = ImGui.CalcTextSize(text);
            // Centres the text in the current window, e.g. 300 pixels of text in a 650 wide window
            // starts at 175.
            ImGui.SetCursorPosX((ImGui.GetWindowSize().X - textSize.X) / 2.0f);
            ImGui.TextColored(color, text);
        }
    }
}
