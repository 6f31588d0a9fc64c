using System;
using System.Collections.Generic;
using System.Windows.Forms;
using norraVio.UiDrivers.Wrappers;
using norraVio.Utility;
using norraVio.WizardTemplates.AddOrEditScript;
using rIoTShared;
using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;

namespace norraVio.UiDrivers
{
	/// <summary>
	/// Driver of one script node: its row, editing through the script wizard, and deleting. The
	/// columns and the row come from the driver registered for ScriptHeaderWrapper.
	/// </summary>
	public class ScriptUiDriver : UiDriver, ISelectionDriver<rIoTScript, rIoTScript>, IEditAndDeleteDriver<rIoTScript>
	{
		public static ScriptUiDriver GRef { get; internal set; }

		public ScriptUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper,
			ListViewHelper _listViewHelper, RefreshUi _refreshUi) : base(_menuItemHelper,
			_treeViewHelper, _listViewHelper, _refreshUi)
		{
			TypeToDriverHelper.AddSelectionUiDriver(typeof(rIoTScript), this);
			TypeToDriverHelper.AddEditAndDeleteDriver(typeof(rIoTScript), this);

			GRef = this;
		}

		public void FilterMenuItems(rIoTScript _script, bool _isLeft)
		{
			menuItemHelper.DisableAndHideAllMenuItems();

			var enabledMenuOptions = new List<MenuOption> {MenuOption.Edit, MenuOption.Delete};

			menuItemHelper.FilterMenuItems(string.Empty, "script", enabledMenuOptions, new List<MenuOption>(), _isLeft);
		}

		public void Selected(rIoTScript _script)
		{
			listViewHelper.SetColumnHeaders(GetColumnHeaders(_script));
			listViewHelper.SetItems(new[] {CreateLvi(_script)});
		}

		public List<string> GetColumnHeaders(rIoTScript _script)
		{
			var driver = TypeToDriverHelper.GetSelectionUiDriver(typeof(ScriptHeaderWrapper)) as ISelectionDriver<ScriptHeaderWrapper, rIoTScript>;

			return driver?.GetColumnHeaders(new ScriptHeaderWrapper());
		}

		public ListViewItem CreateLvi(rIoTScript _script)
		{
			var driver = TypeToDriverHelper.GetSelectionUiDriver(typeof(ScriptHeaderWrapper)) as ISelectionDriver<ScriptHeaderWrapper, rIoTScript>;

			return driver?.CreateLvi(_script);
		}

		public void EditSelection(rIoTScript _script)
		{
			try
			{
				if (SessionHandler.State == SessionState.SessionInProgress)
				{
					ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error,
						"Unable to edit script while session is in progress. Please disconnect from target, then try again."));

					MessageBox.Show(ExplorerForm.GRef,
						"Unable to edit script while session is in progress. Please disconnect from target, then try again.",
						"Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return;
				}

				ScriptProps.ClearAllProps();

				ExplorerForm.Wizard = new WizardForm();
				ExplorerForm.Wizard.WizardCompleted += editScriptWizard_WizardCompleted;
				ExplorerForm.Wizard.Text = "Edit Script";
				ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditScriptPage1(_script));
				ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditScriptPage2(_script));

				ExplorerForm.Wizard.StartPosition = FormStartPosition.CenterParent;
				ExplorerForm.Wizard.LoadWizard();
				ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
			}
			catch (Exception e)
			{
				var eef = new ExtendedErrorForm($"There was an error with editing the script: {e}", true);

				eef.ShowDialog(ExplorerForm.GRef);
			}
		}

		public void DeleteSelection(rIoTScript _script)
		{
			try
			{
				if (SessionHandler.State == SessionState.SessionInProgress)
				{
					ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error,
						"Unable to delete script while session is in progress. Please disconnect from target, then try again."));

					MessageBox.Show(ExplorerForm.GRef,
						"Unable to delete script while session is in progress. Please disconnect from target, then try again.",
						"Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return;
				}

				if (MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete the script?", "Delete Script",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}

				if (!DeleteScript(_script, out var errorMessage))
				{
					var eef = new ExtendedErrorForm($"There was an error with deleting the script: {errorMessage}", true);

					eef.ShowDialog(ExplorerForm.GRef);
					return;
				}

				if (!ExplorerDriver.SaveExistingProject(out errorMessage))
				{
					var eef = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);

					eef.ShowDialog(ExplorerForm.GRef);
				}
			}
			catch (Exception e)
			{
				var eef = new ExtendedErrorForm($"There was an error with deleting the script: {e}", true);

				eef.ShowDialog(ExplorerForm.GRef);
			}
		}

		private void editScriptWizard_WizardCompleted()
		{
			try
			{
				if (ScriptProps.Script == null)
				{
					return;
				}

				if (!UpdateExistingScript(ScriptProps.Script, ScriptProps.NameBeforeEdit, out var errorMessage))
				{
					var eef = new ExtendedErrorForm($"There was an error with editing the script: {errorMessage}", true);

					eef.ShowDialog(ExplorerForm.GRef);
					return;
				}

				if (!ExplorerDriver.SaveExistingProject(out errorMessage))
				{
					var eef = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);

					eef.ShowDialog(ExplorerForm.GRef);
					return;
				}

				ScriptProps.ClearAllProps();
			}
			catch (Exception e)
			{
				var eef = new ExtendedErrorForm($"There was an error with editing the script: {e}", true);

				eef.ShowDialog(ExplorerForm.GRef);
			}
		}

		/// <summary>
		/// The script is stored under its new name and its tree node is renamed; a new name that
		/// another script holds is overwritten only after the user agrees.
		/// </summary>
		public bool UpdateExistingScript(rIoTScript _script, string _nameBeforeEdit, out string _errorMessage)
		{
			_errorMessage = null;

			try
			{
				if (_nameBeforeEdit != _script.Name &&
					!ScriptHeaderUiDriver.GRef.CanOverwriteScript(_script, out _errorMessage, true))
				{
					return false;
				}

				rIoTScript oldScript = null;
				if (_nameBeforeEdit != null)
				{
					rIoTConfig.GRef.Scripts.TryRemove(_nameBeforeEdit, out oldScript);
				}

				rIoTConfig.GRef.Scripts[_script.Name] = _script;
				ScriptHeaderUiDriver.GRef.UpdateTreeView(_script, oldScript, _script.Name);

				return true;
			}
			catch (Exception e)
			{
				_errorMessage = e.ToString();
				return false;
			}
		}

		public bool DeleteScript(rIoTScript _script, out string _errorMessage)
		{
			_errorMessage = null;

			try
			{
				if (!rIoTConfig.GRef.Scripts.TryRemove(_script.Name, out _))
				{
					_errorMessage = $"Could not find the script named {_script.Name}.";
					return false;
				}

				ScriptHeaderUiDriver.GRef.RemoveFromTreeView(_script);

				return true;
			}
			catch (Exception e)
			{
				_errorMessage = e.ToString();
				return false;
			}
		}
	}
}
