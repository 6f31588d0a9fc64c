using rIoTShared;
using rIoTShared.DynamicGraphics;
using System;
using System.Windows.Forms;

namespace norraVio.Forms
{
	/// <summary>
	/// The project's dynamic graphics as DynamicGraphicsAnimator renders them: from the mapped
	/// streams' latest values, refreshed on a timer, or once as they were at a chosen time.
	/// </summary>
	public class ViewDynamicGraphicsForm : Form
	{
		private DateTimePicker endTimePicker = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Width = 160 };
		private PictureBox svgPictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.CenterImage };
		private Label statusLabel = new Label { Dock = DockStyle.Bottom, Height = 40 };
		private Timer renderTimer = new Timer { Interval = 2000 };
		private DynamicGraphicsAnimator animator;
		private bool live = true;

		public ViewDynamicGraphicsForm()
		{
			Name = "ViewDynamicGraphicsForm";
			DynamicGraphicsConfig.GRef = DynamicGraphicsConfig.GRef ?? new DynamicGraphicsConfig();
			Text = "View Dynamic Graphics";
			Size = new System.Drawing.Size(900, 600);
			FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
			Button latestButton = new Button { Text = "Show latest", AutoSize = true };
			Button historicalButton = new Button { Text = "Show at time", AutoSize = true };
			latestButton.Click += (s, e) => { live = true; renderTimer.Start(); };
			historicalButton.Click += historicalButton_Click;
			buttonPanel.Controls.AddRange(new Control[] { latestButton, new Label { Text = "Time:", AutoSize = true, Margin = new Padding(8, 8, 0, 0) }, endTimePicker, historicalButton });
			Controls.AddRange(new Control[] { svgPictureBox, statusLabel, buttonPanel });
			renderTimer.Tick += renderTimer_Tick;
			FormClosed += (s, e) => { renderTimer.Dispose(); renderTimer = null; };
			renderTimer.Start();
		}

		private async void renderTimer_Tick(object sender, EventArgs e)
		{
			if (!live)
			{
				return;
			}
			if (DynamicGraphicsConfig.GRef.SvgFileBytes == null)
			{
				statusLabel.Text = "The project has no dynamic graphics drawing; load one in Graphics > Configure dynamic graphics.";
				return;
			}
			renderTimer.Stop();
			await ConfigureDynamicGraphicsForm.Render(svgPictureBox, statusLabel, () => animator = animator ?? new DynamicGraphicsAnimator(rIoTConfig.GRef, DynamicGraphicsConfig.GRef), (current, width, height) => current.UpdateDynamicGraphicsLatest(width, height));
			if (live)
			{
				renderTimer?.Start();
			}
		}

		/// <summary>
		/// Stops the refresh and draws, once and from the drawing as loaded, the values as they
		/// were at the chosen time.
		/// </summary>
		private async void historicalButton_Click(object sender, EventArgs e)
		{
			live = false;
			renderTimer.Stop();
			DateTime endTime = endTimePicker.Value;
			await ConfigureDynamicGraphicsForm.Render(svgPictureBox, statusLabel, () => new DynamicGraphicsAnimator(rIoTConfig.GRef, DynamicGraphicsConfig.GRef), (current, width, height) => current.UpdateDynamicGraphicsHistorical(width, height, endTime));
		}
	}
}
