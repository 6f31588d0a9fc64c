/*
 * Manages the scripts header node of the explorer: it registers itself as the driver for the
 * header wrapper and for scripts, adds one child tree node per configured script, and builds the
 * list rows and menu for the header. Selecting the header fills the list from the config. During a
 * live session it also starts a background task that polls the target and refreshes the rows until
 * a later selection cancels it. Adding runs a two-page wizard whose completion calls AddScript and
 * saves the project. Delete-all and tab-separated paste go through DeleteScripts and AddScripts,
 * whose per-script messages are posted as events. Added and pasted scripts are keyed by name in
 * the config's Scripts dictionary, so a name collision replaces the existing entry after its old
 * tree node is removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;
using rIoTCommon;
using norraVio.UiDrivers.Wrappers;
using norraVio.Utility;
using norraVio.WizardTemplates.AddOrEditScript;
using rIoTShared;
using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;

namespace norraVio.UiDrivers
{
	public class ScriptHeaderUiDriver : UiDriver, ISelectionDriver<ScriptHeaderWrapper, rIoTScript>,
		ITreeViewDriver<rIoTScript>, IAddAndDeleteAllDriver<ScriptHeaderWrapper>
	{
		/// <summary>
		/// Serves as the tree node name of every script node, the menu-filter key and the prefix of
		/// each list item's Name.
		/// </summary>
		private const string scriptUiNodeName = "script";
		/// <summary>
		/// Assigned as the last constructor step, after the header node, registrations and script
		/// nodes exist.
		/// </summary>
		public static ScriptHeaderUiDriver GRef { get; internal set; }

		public ScriptHeaderUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper,
			ListViewHelper _listViewHelper, RefreshUi _refreshUi, int _scriptsImageIndex) : base(_menuItemHelper,
			_treeViewHelper, _listViewHelper, _refreshUi)
		{
			var shw = new ScriptHeaderWrapper();
			// The header node is tagged with a fresh wrapper; AddToTreeView later looks it up by
			// passing another new wrapper, so finding it depends on how the helper matches tags.
			treeViewHelper.AddTreeNode(RootUiDriver.RootNode, shw.UiNodeName, shw.UiNodeText, shw, _scriptsImageIndex);
			// These registrations let type-based dispatch reach this driver for header selection,
			// script tree updates and add/delete-all.
			TypeToDriverHelper.AddSelectionUiDriver(typeof(ScriptHeaderWrapper), this);
			TypeToDriverHelper.AddTreeViewDriver(typeof(rIoTScript), this);
			TypeToDriverHelper.AddAddAndDeleteAllDriver(typeof(ScriptHeaderWrapper), this);

			// Runs after the header node is created, because AddToTreeView parents each script
			// node under it.
			foreach (var script in rIoTConfig.GRef.Scripts.Values)
			{
				AddToTreeView(script);
			}

			GRef = this;
		}

		public void FilterMenuItems(ScriptHeaderWrapper _shw, bool _isLeft)
		{
			// Everything starts hidden and disabled, then only Add and DeleteAll are passed as
			// enabled.
			menuItemHelper.DisableAndHideAllMenuItems();

			var enabledMenuOptions = new List<MenuOption>
				{MenuOption.Add, MenuOption.DeleteAll};

			var hiddenMenuOptions = new List<MenuOption>();

			// With no scripts, the delete-all option is shown but disabled.
			if (rIoTConfig.GRef.Scripts.Count == 0)
			{
				// DeleteAll then sits in both the enabled and hidden lists, and the helper's
				// filter decides the result.
				hiddenMenuOptions.Add(MenuOption.DeleteAll);
			}

			var name = scriptUiNodeName;
			menuItemHelper.FilterMenuItems(name, string.Empty, enabledMenuOptions, hiddenMenuOptions, _isLeft);
		}

		public void Selected(ScriptHeaderWrapper _shw = null)
		{
			// Rows come from the configured scripts first, so the list is filled even when no
			// session is running.
			var scriptListViewItems = new List<ListViewItem>();
			foreach (var script in rIoTConfig.GRef.Scripts.Values)
			{
				scriptListViewItems.Add(CreateLvi(script));
			}

			listViewHelper.SetColumnHeaders(GetColumnHeaders());
			listViewHelper.SetItems(scriptListViewItems);

			if (SessionHandler.State != SessionState.SessionInProgress)
			{
				return;
			}

			// Cancelling the previous source makes an earlier refresh loop stop at its next token
			// check instead of writing rows over this selection.
			if (ExplorerForm.RefreshScriptCancellationTokenSource != null)
			{
				ExplorerForm.RefreshScriptCancellationTokenSource.Cancel();
			}

			ExplorerForm.RefreshScriptCancellationTokenSource = new System.Threading.CancellationTokenSource();
			lock (ExplorerForm.GRef.RefreshListViewLockObj)
			{
				// The token is captured in a local so the task watches this selection's source
				// even after the static field is replaced by a later selection.
				var token = ExplorerForm.RefreshScriptCancellationTokenSource.Token;

				System.Threading.Tasks.Task.Run(() =>
				{
					try
					{
						// Raised while the loop runs; the finally clears it whether the loop ends
						// by cancellation, a null poll or an exception.
						ExplorerForm.GRef.IsRefreshLoopInProgress = true;

						var firstIteration = true;
						while (!token.IsCancellationRequested)
						{
							scriptListViewItems = new List<ListViewItem>();

							var scripts = GetAssetFromTarget.GetScripts();
							// A null result from the target ends polling for good; the list keeps
							// its last rows.
							if (scripts == null)
							{
								return;
							}

							foreach (var script in scripts)
							{
								scriptListViewItems.Add(CreateLvi(script));
							}

							// The first poll replaces the config-based rows with SetItems; later
							// polls pass the fresh rows to UpdateItems.
							if (firstIteration)
							{
								listViewHelper.SetItems(scriptListViewItems);
								firstIteration = false;
							}
							else
							{
								listViewHelper.UpdateItems(scriptListViewItems);
							}

							// Cancellation is checked only after the sleep, so stopping can lag by
							// up to one refresh interval plus one poll.
							System.Threading.Thread.Sleep(ExplorerForm.GRef.RefreshListViewRateMs);
						}
					}
					finally
					{
						ExplorerForm.GRef.IsRefreshLoopInProgress = false;
					}
				}, token);
			}
		}

		public List<string> GetColumnHeaders(ScriptHeaderWrapper _shw = null)
		{
			// ParseScripts relies on this order and count: pasted headers must be "prefix::" plus
			// each name, column 0 is the name and column 2 the interval.
			return new List<string>
			{
				"Name", "Quality", "Execution Interval (ms)",
				"Last Successful Execution", "Last Attempted Execution",
				"Error Message"
			};
		}

		public ListViewItem CreateLvi(rIoTScript _script)
		{
			// The constructor text fills the first column; the initializer adds Quality as the
			// second, and Enum.GetName gives null for a value not defined in Quality.
			var lvi = new ListViewItem(_script.Name)
			{
				SubItems = {Enum.GetName(typeof(Quality), _script.Quality)}
			};
			lvi.SubItems.Add(_script.ExecutionInterval.ToString());
			// Null timestamps become empty cells rather than text.
			lvi.SubItems.Add(_script.LastSuccessfulExecution == null ? "" : _script.LastSuccessfulExecution.ToString());
			lvi.SubItems.Add(_script.LastAttemptedExecution == null ? "" : _script.LastAttemptedExecution.ToString());
			lvi.SubItems.Add(_script.ErrorMessage);

			// For example, a script named Pump1 gets the Name "script*&%Pump1".
			var name = $"{scriptUiNodeName}*&%{_script.Name}";
			lvi.Name = name;

			lvi.Tag = _script;

			return lvi;
		}

		public TreeNode AddToTreeView(rIoTScript _script)
		{
			try
			{
				// Any exception, including a missing header node, makes this return null instead
				// of throwing; the child reuses the header's image index.
				var shNode = treeViewHelper.GetTreeNodeByTag(new ScriptHeaderWrapper());
				var scriptNode =
					treeViewHelper.AddTreeNode(shNode, scriptUiNodeName, _script.Name, _script,
						shNode.ImageIndex);

				refreshUi(scriptNode);
				return scriptNode;
			}
			catch
			{
				return null;
			}
		}

		public TreeNode UpdateTreeView(rIoTScript _script, rIoTScript _oldScript, string _newText)
		{
			// The old script's tag is tried first because the caller may have replaced the object;
			// the new one is the fallback, and null returns when neither tag is found.
			var scriptNode = treeViewHelper.GetTreeNodeByTag(_oldScript);
			if (scriptNode == null)
			{
				scriptNode = treeViewHelper.GetTreeNodeByTag(_script);
			}

			if (scriptNode == null)
			{
				return null;
			}

			treeViewHelper.SetTreeNodeTag(scriptNode, _script);
			treeViewHelper.SetTreeNodeText(scriptNode, _newText);

			refreshUi(scriptNode);
			return scriptNode;
		}

		public bool RemoveFromTreeView(rIoTScript _script)
		{
			try
			{
				// Returns false only when the helper throws; refreshUi gets null because no node
				// is left to select.
				treeViewHelper.DeleteTreeNodeByTag(_script);
				refreshUi(null);
				return true;
			}
			catch
			{
				return false;
			}
		}

		public void AddToSelection(ScriptHeaderWrapper _shw)
		{
			try
			{
				// Checks run in order: no live session, then a non-scripting device with a stream
				// as source, then a scripting device with a stream as destination; each failure
				// returns before the wizard opens.
				if (SessionHandler.State == SessionState.SessionInProgress)
				{
					ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error,
						"Unable to add script while session is in progress. Please disconnect from target, then try again."));

					MessageBox.Show(ExplorerForm.GRef,
						"Unable to add script while snapshot is in progress. Please disconnect from target, then try again.",
						"Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return;
				}

				if (!rIoTConfig.GRef.ClientDeviceList.Any(cd =>
					cd.Category != DeviceCategories.Scripting && cd.Streams.Count > 0))
				{
					MessageBox.Show(ExplorerForm.GRef,
						"Please create at least one non-scripting client device and stream, to use as the source for the script, before creating a script.",
						"Error", MessageBoxButtons.OK, MessageBoxIcon.Information);

					return;
				}

				if (!rIoTConfig.GRef.ClientDeviceDictionaries[DeviceCategories.Scripting].Values.Any(cd =>
					cd.Streams.Count > 0))
				{
					MessageBox.Show(ExplorerForm.GRef,
						"Please create at least one scripting client device and stream, to use as the destination for script's value, before creating a script.",
						"Error", MessageBoxButtons.OK, MessageBoxIcon.Information);

					return;
				}

				// Cleared so the wizard starts without a script; the completion handler reads the
				// script the pages leave here.
				ScriptProps.Script = null;

				ExplorerForm.Wizard = new WizardForm();
				// The handler is attached before ShowDialog, which blocks until the modal wizard
				// closes.
				ExplorerForm.Wizard.WizardCompleted += addScriptWizard_WizardCompleted;
				ExplorerForm.Wizard.Text = "Add Script";
				// Pages are keyed 1 and 2, and null tells each page there is no existing script to
				// edit.
				ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditScriptPage1(null));
				ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditScriptPage2(null));

				ExplorerForm.Wizard.StartPosition = FormStartPosition.CenterParent;
				ExplorerForm.Wizard.LoadWizard();
				ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
			}
			catch (Exception e)
			{
				var eef = new ExtendedErrorForm($"There was an error with adding the script: {e}", true);

				eef.ShowDialog(ExplorerForm.GRef);
			}
		}

		public void DeleteAllFromSelection(ScriptHeaderWrapper _shw)
		{
			try
			{
				if (SessionHandler.State == SessionState.SessionInProgress)
				{
					ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error,
						"Unable to delete scripts while session is in progress. Please disconnect from target, then try again."));

					MessageBox.Show(ExplorerForm.GRef,
						"Unable to delete scripts while session is in progress. Please disconnect from target, then try again.",
						"Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return;
				}

				if (MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete all the scripts?",
					"Delete All Scripts",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}

				// The values are copied to a list because DeleteScripts sorts its argument in
				// place.
				if (!DeleteScripts(rIoTConfig.GRef.Scripts.Values.ToList(), out var successfulMessages,
					out var errorMessages, out var errorMessage))
				{
					var eef = new ExtendedErrorForm($"There was an error with deleting the scripts: {errorMessage}",
						true);

					eef.ShowDialog(ExplorerForm.GRef);
					return;
				}

				// Successes are posted as one batch, while each failure is posted on its own and
				// also collected for a single non-fatal dialog.
				var events = new List<rIoTEvent>();

				foreach (var message in successfulMessages)
				{
					events.Add(new rIoTEvent(EventType.Information, message));
				}

				ExplorerForm.EventsHelper.NewEvents(events);

				if (errorMessages.Count > 0)
				{
					var errorMessage2 = "There was an error with deleting these scripts: \r\n";
					foreach (var message in errorMessages)
					{
						ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, message));
						errorMessage2 += message + "\r\n";
					}

					var eef2 = new ExtendedErrorForm(errorMessage2, false);

					eef2.ShowDialog(ExplorerForm.GRef);
				}

				// The project is saved even when some deletions failed, so the saved file reflects
				// what was actually removed.
				if (!ExplorerDriver.SaveExistingProject(out errorMessage))
				{
					var eef = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);

					eef.ShowDialog(ExplorerForm.GRef);
				}
			}
			catch (Exception e)
			{
				var eef = new ExtendedErrorForm($"There was an error with deleting the scripts: {e}", true);

				eef.ShowDialog(ExplorerForm.GRef);
			}
		}

		private void addScriptWizard_WizardCompleted()
		{
			try
			{
				// Asks before overwriting, because this path passes the default askOverwrite of
				// true.
				if (!AddScript(ScriptProps.Script, out var errorMessage))
				{
					var eef = new ExtendedErrorForm($"There was an error with adding the script: {errorMessage}", true);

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
				var eef = new ExtendedErrorForm($"There was an error with adding the script: {e}", true);

				eef.ShowDialog(ExplorerForm.GRef);
			}
		}

		/// <summary>
		/// Returns true when the name is free. On a collision it returns false only if asking is on
		/// and the user declines. Otherwise it removes the existing script's tree node and leaves
		/// its dictionary entry for the caller to overwrite.
		/// </summary>
		public bool CanOverwriteScript(rIoTScript _script, out string _errorMessage, bool _askOverwrite = true)
		{
			_errorMessage = null;

			if (rIoTConfig.GRef.Scripts.ContainsKey(_script.Name))
			{
				if (_askOverwrite)
				{
					if (!UtilityMethods.OverwriteExisting())
					{
						_errorMessage = "Existing definition with the same name was not overwritten.";
						return false;
					}
				}

				RemoveFromTreeView(rIoTConfig.GRef.Scripts[_script.Name]);
			}

			return true;
		}

		public bool AddScript(rIoTScript _script, out string _errorMessage, bool _askOverwrite = true)
		{
			_errorMessage = null;

			try
			{
				if (!CanOverwriteScript(_script, out _errorMessage, _askOverwrite))
				{
					return false;
				}

				// The indexer replaces any entry with the same name, so the old script object is
				// dropped here.
				rIoTConfig.GRef.Scripts[_script.Name] = _script;

				AddToTreeView(_script);

				return true;
			}
			catch (Exception e)
			{
				_errorMessage = e.ToString();
				return false;
			}
		}

		public bool AddScripts(List<rIoTScript> _scriptList, out List<string> _successMessages,
			out List<string> _errorMessages, out string _errorMessage)
		{
			_successMessages = new List<string>();
			_errorMessages = new List<string>();
			_errorMessage = null;

			try
			{
				// Counts only collisions with the config, so with three pasted scripts of which
				// two names exist, a single prompt reports 2; duplicate names within the list are
				// not counted and the later one wins.
				var willOverwriteCount =
					_scriptList.Where(s => rIoTConfig.GRef.Scripts.ContainsKey(s.Name)).Count();

				if (willOverwriteCount > 0)
				{
					// Declining aborts the whole batch with nothing added.
					if (!UtilityMethods.OverwriteAllExisting(willOverwriteCount))
					{
						_errorMessage = "Existing definitions with the same names were not overwritten.";
						return false;
					}
				}

				foreach (var script in _scriptList)
				{
					// Prompts are off because the batch question was already answered;
					// _errorMessage is overwritten on each call and ends holding the last call's
					// value.
					if (!AddScript(script, out _errorMessage, false))
					{
						_errorMessages.Add(_errorMessage);
					}
					else
					{
						_successMessages.Add($"Succesfully added the script named {script.Name}.");
					}
				}

				// True even when some scripts failed; callers read the failures from
				// _errorMessages.
				return true;
			}
			catch (Exception e)
			{
				_errorMessage = e.ToString();
				return false;
			}
		}

		public bool DeleteScripts(List<rIoTScript> _scriptList, out List<string> _successfulDeleteMessages,
			out List<string> _errorMessages, out string _errorMessage)
		{
			_successfulDeleteMessages = new List<string>();
			_errorMessages = new List<string>();
			_errorMessage = null;

			try
			{
				// Sorts the caller's list in place, so deletions and their messages follow name
				// order.
				_scriptList.Sort((x, y) => string.Compare(x.Name, y.Name));

				foreach (var script in _scriptList)
				{
					// Each deletion is delegated to the script driver, and one failure does not
					// stop the rest.
					if (!ScriptUiDriver.GRef.DeleteScript(script, out _errorMessage))
					{
						_errorMessages.Add(_errorMessage);
					}
					else
					{
						_successfulDeleteMessages.Add($"Succesfully deleted the script named {script.Name}.");
					}
				}

				return true;
			}
			catch (Exception e)
			{
				_errorMessage = e.ToString();
				return false;
			}
		}

		public bool ParseScripts(string _prefix, string _clipboardData, out string _errorMessage)
		{
			_errorMessage = null;

			try
			{
				// Parses rows as tab-separated fields; the first row must be the header, and any
				// data row failure returns false before anything is added. An empty text adds
				// nothing and returns true.
				var parser = new TextFieldParser(new System.IO.StringReader(_clipboardData));
				parser.TextFieldType = FieldType.Delimited;
				parser.SetDelimiters("\t");

				var firstLine = true;
				var name = string.Empty;
				// These are defaults that each data row overwrites: every accepted row has at
				// least six fields, so name and interval are set before the script is built.
				var execInt = 10u;
				var exec = string.Empty;

				var scriptList = new List<rIoTScript>();

				var lineCount = 0;
				while (!parser.EndOfData)
				{
					lineCount++;
					try
					{
						var parts = parser.ReadFields();

						// For example, a row with 5 fields reports "Expected: 6, received: 5";
						// extra fields past the sixth are ignored by the break below.
						if (parts.Length < GetColumnHeaders().Count)
						{
							_errorMessage =
								$"There was an error with pasted data's format: incorrect number of fields in row {lineCount} for scripts. Expected: {GetColumnHeaders().Count}, received: {parts.Length}";
							return false;
						}

						for (var i = 0; i < parts.Length; i++)
						{
							if (i >= GetColumnHeaders().Count)
							{
								break;
							}

							if (firstLine)
							{
								// With prefix P, the first column must read exactly "P::Name".
								var requiredHeader = $"{_prefix}::{GetColumnHeaders()[i]}";
								if (parts[i] != requiredHeader)
								{
									_errorMessage =
										$"There was an error with pasted data's format: incorrect column header. Expected: {requiredHeader}, received: {parts[i]}";
									return false;
								}
							}
							else
							{
								switch (i)
								{
									case 4:
									case 5:
										break; //just ignore
									case 0:
										name = parts[i];
										if (string.IsNullOrEmpty(name))
										{
											_errorMessage = "Script name cannot be blank.";
											return false;
										}

										break;
									case 2:
										// TryParse rejects negatives, blanks and non-numbers, so
										// "500" passes and "-5" fails.
										if (!uint.TryParse(parts[i], out execInt))
										{
											_errorMessage =
												"Execution interval (ms) must be a positive integer.";
											return false;
										}

										break;
									case 3:
										if (string.IsNullOrEmpty(name))
										{
											_errorMessage = "Script executable cannot be blank.";
											return false;
										}

										break;
								}
							}
						}

						if (firstLine)
						{
							firstLine = false;
							continue;
						}

						// For example, a data row "Pump\tGood\t500\t..." becomes a script named
						// Pump with a 500 ms interval and exec at its initial value.
						var script = new rIoTScript(name, (int) execInt, exec);

						scriptList.Add(script);

					}
					catch (MalformedLineException e)
					{
						// A malformed row is skipped; if that is the first row, firstLine stays
						// set and the next row is checked as the header.
						Console.WriteLine("Line {0} is not valid and will be skipped.", e);
					}
				}

				if (!AddPastedScriptList(scriptList, out _errorMessage))
				{
					return false;
				}

				return true;
			}
			catch (Exception e)
			{
				_errorMessage = e.ToString();
				return false;
			}
		}

		private bool AddPastedScriptList(List<rIoTScript> _scriptList, out string _errorMessage)
		{
			_errorMessage = null;

			// A declined overwrite or an exception returns false here; per-script failures are
			// only reported and still count as success.
			if (!AddScripts(_scriptList, out var successMessages, out var errorMessages, out _errorMessage))
			{
				return false;
			}

			var events = new List<rIoTEvent>();

			foreach (var message in successMessages)
			{
				events.Add(new rIoTEvent(EventType.Information, message));
			}

			ExplorerForm.EventsHelper.NewEvents(events);

			if (errorMessages.Count > 0)
			{
				// Each failure is posted as its own event and also gathered into a non-fatal
				// dialog, as delete-all does.
				var errorMessage2 = "There was an error with adding these scripts: \r\n";
				foreach (var message in errorMessages)
				{
					ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, message));
					errorMessage2 += message + "\r\n";
				}

				var eef2 = new ExtendedErrorForm(errorMessage2, false);

				eef2.ShowDialog(ExplorerForm.GRef);
			}

			return true;
		}
	}
}
