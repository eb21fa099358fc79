/*
 * Edits the settings of a bulleted list in a dialog whose combo box switches between a symbol
 * editor and an image editor. Two copies of the settings are kept: _currentData holds committed
 * edits and _transientData holds a preview that only the symbol editor writes into. Editor events
 * flow through OnDataChanged, OnDataUnchanged and OnTransientDataChanged, which refresh these
 * copies and pass one of them to the optional IDataEventListener. SetData should be called before
 * the form loads, since the Load handler shows the combo selection and editor from _currentData.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Render;

namespace valsaVia.Controls
{
	public partial class FormEditBulletedList : Form
	{
		public FormEditBulletedList(IDataEventListener dataEventListener, bool showSaveButton = true)
		{
			_dataEventListener = dataEventListener;

			InitializeComponent();

			InitMembers();

			// _changedByCode starts out true, so SelectedIndexChanged events raised while the
			// combo items are added are ignored by OnDataChanged until it is cleared here.
			_showSaveButton = showSaveButton;

			// Reset _changedByCode.
			_changedByCode = false;
		}

		private void InitMembers()
		{
			_currentData = new BulletedListSettings();
			_transientData = new BulletedListSettings();

			_clistBulletType = new ComboDropList();
			_clistBulletType.Init(_cboxBulletType);
			_clistBulletType.AddItem((int)BulletType.Symbol, Properties.Resources.FormEditBulletedList_Symbol);
			_clistBulletType.AddItem((int)BulletType.Image, Properties.Resources.FormEditBulletedList_Image);

			_toolStrip.Renderer = new CustomToolStripSystemRenderer();

			_ucEditImageBullet.Dock = DockStyle.Fill;
			_ucEditSymbolBullet.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Both copies start equal to the given settings, and each editor receives them. The
		/// numeral format is not edited here; GetData returns it as stored.
		/// </summary>
		public void SetData(BulletedListSettings data, NumeralSystem symbolCharFormat)
		{
			_symbolCharFormat = symbolCharFormat;

			_currentData.CopyFrom(data);
			_transientData.CopyFrom(data);

			_ucEditSymbolBullet.SetData(data);
			_ucEditImageBullet.SetData(data);
		}

		public void GetData(BulletedListSettings data, out NumeralSystem symbolCharFormat)
		{
			if (data != null)
			{
				data.CopyFrom(_currentData);
			}

			symbolCharFormat = _symbolCharFormat;
		}

		void UpdateUI()
		{
			bool oldChangedByCode = _changedByCode;
			// Raised so that setting the combo selection does not run OnDataChanged and overwrite
			// _currentData from half-updated controls; the previous value is restored in finally,
			// so nested calls stay guarded.
			_changedByCode = true;

			try
			{
				// bullet type
				_clistBulletType.CurrentItemInt = (int)_currentData.BulletType;
			}
			finally
			{
				_changedByCode = oldChangedByCode;
			}
		}

		/// <summary>
		/// The bullet type is read first because it decides which editor writes into _currentData;
		/// the hidden editor's values are not collected.
		/// </summary>
		void CollectDataFromUI()
		{
			_currentData.BulletType = (BulletType)_clistBulletType.CurrentItemInt;

			switch (_currentData.BulletType)
			{
				case BulletType.Symbol:
					_ucEditSymbolBullet.GetData(_currentData);
					break;

				case BulletType.Image:
					_ucEditImageBullet.GetData( _currentData);
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Only the symbol editor supplies transient values; for an image bullet _transientData is
		/// left as it is.
		/// </summary>
		void CollectTransientDataFromUI()
		{
			switch (_currentData.BulletType)
			{
				case BulletType.Symbol:
					_ucEditSymbolBullet.GetTransientData(_transientData);
					break;

				default:
					break;
			}
		}

		void SetControlStatus()
		{
			_btnAddToList.Visible = _showSaveButton;

			_ucEditSymbolBullet.Visible = (_currentData.BulletType == BulletType.Symbol);
			_ucEditImageBullet.Visible = (_currentData.BulletType == BulletType.Image);
		}

		/// <summary>
		/// Drops any preview edits by making the transient copy equal to the committed one.
		/// </summary>
		void SynchronizeData()
		{
			_transientData.CopyFrom(_currentData);
		}
		
		void FormEditBulletedList_Load(object sender, EventArgs e)
		{
			try
			{
				// UpdateUI must run before SetControlStatus so the combo shows the loaded type
				// when the matching editor becomes visible.
				UpdateUI();
				
				SetControlStatus();

				UtilUI.HCenterControls(_pnlBottom, new Control[] { _btnOK, _btnCancel });
			}
			catch (Exception exp)
			{
				LogHelper.ShowError(exp);
			}
		}

		private void _btnAddToList_Click(object sender, EventArgs e)
		{
			try
			{
				SystemEnv sysEnv = SystemEnv.GetInstance();

				// Saves the committed settings, not the transient preview.
				sysEnv.TextLists.AddCustomBulletedList(_currentData);

				sysEnv.ShowInfoBalloon(Properties.Resources.FormEditBulletedList_SaveInfo);
			}
			catch (Exception exp)
			{
				LogHelper.ShowError(exp);
			}
		}

		void OnDataChanged(object sender, EventArgs e)
		{
			if (_changedByCode)
			{
				return;
			}

			try
			{
				// Collect, then resynchronize the preview, then switch the visible editor to the
				// possibly new type, and only then notify the listener with the committed
				// settings.
				CollectDataFromUI();
				SynchronizeData();

				SetControlStatus();

				if (_dataEventListener != null)
				{
					_dataEventListener.OnDataChanged(_currentData);
				}
			}
			catch (Exception exp)
			{
				LogHelper.ShowError(exp);
			}
		}

		/// <summary>
		/// Unlike OnDataChanged, this does not check _changedByCode; it discards preview edits and
		/// reports the committed settings again.
		/// </summary>
		void OnDataUnchanged(object sender, EventArgs e)
		{
			try
			{
				SynchronizeData();

				if (_dataEventListener != null)
				{
					_dataEventListener.OnDataChanged(_currentData);
				}
			}
			catch (Exception exp)
			{
				LogHelper.ShowError(exp);
			}
		}

		void OnTransientDataChanged(object sender, EventArgs e)
		{
			try
			{
				// _currentData is left unchanged; the listener gets the preview copy.
				CollectTransientDataFromUI();

				if (_dataEventListener != null)
				{
					_dataEventListener.OnDataChanged(_transientData);
				}
			}
			catch (Exception exp)
			{
				LogHelper.ShowError(exp);
			}
		}
    }
}
