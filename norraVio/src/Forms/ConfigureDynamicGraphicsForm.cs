using norraVio.Utility;
using norraVio.WizardTemplates.ConfigureDynamicGraphics;
using rIoTShared;
using rIoTShared.DynamicGraphics;
using rIoTUi.Wizard;
using Svg;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace norraVio.Forms
{
	/// <summary>
	/// The project's dynamic graphics: the SVG drawing, the graphics that animate its elements
	/// (added and edited through the ConfigureDynamicGraphics wizard) and the drawing as
	/// DynamicGraphicsAnimator renders it from the server devices' latest values.
	/// </summary>
	public class ConfigureDynamicGraphicsForm : Form
	{
		public static ConfigureDynamicGraphicsForm GRef { get; private set; }
		public WizardForm Wizard { get; private set; }

		private ComboBox elementComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
		private ComboBox typeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
		private ListBox graphicsListBox = new ListBox { Dock = DockStyle.Left, Width = 360 };
		private PictureBox svgPictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.CenterImage };
		private Label statusLabel = new Label { Dock = DockStyle.Bottom, Height = 40 };
		private Timer renderTimer = new Timer { Interval = 2000 };
		private DynamicGraphicsAnimator animator;

		public ConfigureDynamicGraphicsForm()
		{
			GRef = this;
			DynamicGraphicsConfig.GRef = DynamicGraphicsConfig.GRef ?? new DynamicGraphicsConfig();
			Text = "Configure Dynamic Graphics";
			Size = new System.Drawing.Size(1100, 650);
			// Gauge and Thermometer have no wizard page and no graphic class.
			typeComboBox.Items.AddRange(new object[] { GraphicType.Blink, GraphicType.Color, GraphicType.ColorRange, GraphicType.Fill, GraphicType.Text, GraphicType.Visibility });
			typeComboBox.SelectedIndex = 0;
			FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
			buttonPanel.Controls.Add(NewButton("Load SVG", LoadSvg));
			buttonPanel.Controls.Add(new Label { Text = "Element:", AutoSize = true, Margin = new Padding(8, 8, 0, 0) });
			buttonPanel.Controls.Add(elementComboBox);
			buttonPanel.Controls.Add(typeComboBox);
			buttonPanel.Controls.Add(NewButton("Add", () => RunWizard(null)));
			buttonPanel.Controls.Add(NewButton("Edit", () => { if (graphicsListBox.SelectedItem != null) RunWizard(DynamicGraphicsConfig.GRef.DynamicGraphics[SelectedName()]); }));
			buttonPanel.Controls.Add(NewButton("Delete", () => { DynamicGraphicsConfig.GRef.DynamicGraphics.TryRemove(SelectedName() ?? "", out _); GraphicsChanged(); }));
			buttonPanel.Controls.Add(NewButton("Save", Save));
			buttonPanel.Controls.Add(NewButton("Close", Close));
			Controls.AddRange(new Control[] { svgPictureBox, graphicsListBox, statusLabel, buttonPanel });
			renderTimer.Tick += renderTimer_Tick;
			FormClosed += (s, e) => { renderTimer.Dispose(); renderTimer = null; };
			LoadElementNames();
			GraphicsChanged();
			renderTimer.Start();
		}

		private Button NewButton(string _text, Action _onClick)
		{
			Button button = new Button { Text = _text, AutoSize = true };
			button.Click += (s, e) => _onClick();
			return button;
		}

		private string SelectedName()
		{
			return (graphicsListBox.SelectedItem as string)?.Split('\t')[0];
		}

		/// <summary>
		/// The elements a graphic can be mapped to: those of the drawing that have an id.
		/// </summary>
		private void LoadElementNames()
		{
			elementComboBox.Items.Clear();
			if (DynamicGraphicsConfig.GRef.SvgFileBytes == null)
			{
				return;
			}
			SvgDocument svgDocument = SvgDocument.Open<SvgDocument>(new MemoryStream(DynamicGraphicsConfig.GRef.SvgFileBytes));
			elementComboBox.Items.AddRange(svgDocument.Descendants().Where(el => !string.IsNullOrEmpty(el.ID)).Select(el => (object)el.ID).ToArray());
			if (elementComboBox.Items.Count > 0)
			{
				elementComboBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Lists the graphics and has the next render start from the drawing as loaded.
		/// </summary>
		private void GraphicsChanged()
		{
			graphicsListBox.Items.Clear();
			foreach (DynamicGraphicBase graphic in DynamicGraphicsConfig.GRef.DynamicGraphics.Values.OrderBy(g => g.Name))
			{
				graphicsListBox.Items.Add(graphic.Name + "\t" + graphic.Type + " on " + graphic.MappedSvgElementName + ": " + graphic.ServerDeviceName + "/" + graphic.ServerStreamName);
			}
			animator = null;
		}

		private void LoadSvg()
		{
			using (OpenFileDialog ofd = new OpenFileDialog { Filter = "SVG drawing|*.svg" })
			{
				if (ofd.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				DynamicGraphicsConfig.GRef.SvgFileBytes = File.ReadAllBytes(ofd.FileName);
			}
			LoadElementNames();
			GraphicsChanged();
		}

		/// <summary>
		/// Adds (_graphicToEdit null) or edits a graphic: the main page, then the page of its type.
		/// </summary>
		private void RunWizard(DynamicGraphicBase _graphicToEdit)
		{
			if (_graphicToEdit == null && elementComboBox.SelectedItem == null)
			{
				MessageBox.Show(this, "Load an SVG drawing with element ids first.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			ConfigureDynamicGraphicProps.Type = _graphicToEdit?.Type ?? (GraphicType)typeComboBox.SelectedItem;
			ConfigureDynamicGraphicProps.MappedSvgName = _graphicToEdit?.MappedSvgElementName ?? (string)elementComboBox.SelectedItem;
			ConfigureDynamicGraphicProps.NameBeforeEdit = _graphicToEdit?.Name;
			ConfigureDynamicGraphicProps.DynamicGraphic = null;
			WizardPage typePage = ConfigureDynamicGraphicProps.Type switch
			{
				GraphicType.Blink or GraphicType.Color => new BlinkOrColorDynamicGraphicPage1(_graphicToEdit),
				GraphicType.ColorRange => new ColorRangeDynamicGraphicPage1(_graphicToEdit),
				GraphicType.Fill => new FillDynamicGraphicPage1(_graphicToEdit),
				GraphicType.Text => new TextDynamicGraphicPage1(_graphicToEdit),
				_ => new VisibilityDynamicGraphicPage1(_graphicToEdit),
			};
			Wizard = new WizardForm { Text = (_graphicToEdit == null ? "Add " : "Edit ") + ConfigureDynamicGraphicProps.Type + " Dynamic Graphic", StartPosition = FormStartPosition.CenterParent };
			Wizard.WizardPages.Add(1, new ConfigureDynamicGraphicMainPage(ConfigureDynamicGraphicProps.Type, _graphicToEdit));
			Wizard.WizardPages.Add(2, typePage);
			Wizard.LoadWizard();
			if (Wizard.ShowDialog(this) != DialogResult.OK || ConfigureDynamicGraphicProps.DynamicGraphic == null)
			{
				return;
			}
			if (ConfigureDynamicGraphicProps.NameBeforeEdit != null)
			{
				DynamicGraphicsConfig.GRef.DynamicGraphics.TryRemove(ConfigureDynamicGraphicProps.NameBeforeEdit, out _);
			}
			DynamicGraphicsConfig.GRef.DynamicGraphics[ConfigureDynamicGraphicProps.DynamicGraphic.Name] = ConfigureDynamicGraphicProps.DynamicGraphic;
			GraphicsChanged();
		}

		private void Save()
		{
			string errorMessage;
			if (ProjectConfig.GRef.SaveDynamicGraphicsConfig(out errorMessage))
				ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Saved the dynamic graphics config."), false);
			else
				new rIoTUi.ExtendedErrorForm(errorMessage).ShowDialog(this);
		}

		/// <summary>
		/// Renders the drawing from the mapped streams' latest values.
		/// </summary>
		private async void renderTimer_Tick(object sender, EventArgs e)
		{
			if (DynamicGraphicsConfig.GRef.SvgFileBytes == null)
			{
				return;
			}
			renderTimer.Stop();
			await Render(svgPictureBox, statusLabel, () => animator = animator ?? new DynamicGraphicsAnimator(rIoTConfig.GRef, DynamicGraphicsConfig.GRef), (current, width, height) => current.UpdateDynamicGraphicsLatest(width, height));
			renderTimer?.Start();
		}

		/// <summary>
		/// Has _update draw the animator that _animator gives into the picture box, off the UI
		/// thread; a failed render keeps the last picture and shows why.
		/// </summary>
		public static async Task Render(PictureBox _pictureBox, Label _statusLabel, Func<DynamicGraphicsAnimator> _animator, Func<DynamicGraphicsAnimator, int, int, Task<DynamicGraphicsRenderResult>> _update)
		{
			try
			{
				DynamicGraphicsAnimator current = _animator();
				int width = _pictureBox.Width, height = _pictureBox.Height;
				DynamicGraphicsRenderResult result = await Task.Run(() => _update(current, width, height));
				if (result.HasBitmap)
				{
					_pictureBox.Image = result.NewBitmap;
				}
				_statusLabel.Text = result.Success ? "Rendered at " + DateTime.Now.ToLongTimeString() : result.ErrorMessage;
			}
			catch (Exception ex)
			{
				_statusLabel.Text = ex.Message;
			}
		}
	}
}
