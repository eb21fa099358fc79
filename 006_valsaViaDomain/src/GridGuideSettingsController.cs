/*
 * Binds six controls to a GridGuideSettings object supplied by the caller and keeps that
 * reference, so CollectData writes into the caller's object. UpdateUI pushes the values to the
 * controls while _changedByCode suppresses their events. A user edit only raises DataChanged and
 * refreshes the alpha buttons' colours. The owner must call CollectData to store the edited
 * values.
 */
#region Using Directives

using System;

using System.Windows.Forms;

using valsaVia.Domain;
using valsaVia.Interface;
using valsaVia.Controls;
using valsaVia.Utility;

#endregion

namespace valsaVia.Domain
{
	internal class GridGuideSettingsController
	{
		public event EventHandler DataChanged;

		private NumericUpDown	_spinSnapBuffer;
		private SelectColorButton	_btnColorGrid;
		private SelectAlphaButton	_btnAlphaGrid;
		private NumericUpDown	_spinGridSpacing;
		private SelectColorButton	_btnColorGuide;
		private SelectAlphaButton	_btnAlphaGuide;

		private GridGuideSettings _dataGridGuide;
		private bool _changedByCode = false;

		public GridGuideSettingsController(GridGuideSettings dataGridGuide,
			NumericUpDown	spinSnapBuffer,	SelectColorButton	btnColorGrid, SelectAlphaButton	btnAlphaGrid,
			NumericUpDown	spinGridSpacing, SelectColorButton	btnColorGuide, SelectAlphaButton btnAlphaGuide)
		{
			_dataGridGuide = dataGridGuide;
			_spinSnapBuffer = spinSnapBuffer;
			_btnColorGrid = btnColorGrid;
			_btnAlphaGrid = btnAlphaGrid;
			_spinGridSpacing = spinGridSpacing;
			_btnColorGuide = btnColorGuide;
			_btnAlphaGuide = btnAlphaGuide;


			_spinSnapBuffer.ValueChanged += new EventHandler(OnDataChanged);
			_spinGridSpacing.ValueChanged += new EventHandler(OnDataChanged);
			_btnColorGrid.DataChanged += new EventHandler(OnDataChanged);
			_btnAlphaGrid.DataChanged += new EventHandler(OnDataChanged);
			_btnColorGuide.DataChanged += new EventHandler(OnDataChanged);
			_btnAlphaGuide.DataChanged += new EventHandler(OnDataChanged);

		}

		public void UpdateUI()
		{
			// The flag is reset to false, not restored, so a nested call ends the suppression
			// early.
			_changedByCode = true;
			try
			{
				// A value outside the spinner's range makes this assignment throw.
				_spinSnapBuffer.Value = _dataGridGuide.SnapBuffer;

				UIControlHelper.UpdateColorAndAlphaButtons(
					_dataGridGuide.GridSettings.LineColor,
					_btnColorGrid, _btnAlphaGrid);

				//---------------------------------------
				//grid pattern setting
				_spinGridSpacing.Value = _dataGridGuide.GridSettings.Spacing;

				UIControlHelper.UpdateColorAndAlphaButtons(
					_dataGridGuide.GuideLineSettings.LineColor,
					_btnColorGuide, _btnAlphaGuide);
			}
			finally
			{				
				_changedByCode = false;
			}
		}

		public void CollectData()
		{
			_dataGridGuide.SnapBuffer = (int)_spinSnapBuffer.Value;

			UIControlHelper.CollectColorData(_dataGridGuide.GridSettings.LineColor,
				_btnColorGrid, _btnAlphaGrid);

			//---------------------------------------
			//grid pattern setting
			_dataGridGuide.GridSettings.Spacing = (int)_spinGridSpacing.Value;

			UIControlHelper.CollectColorData(_dataGridGuide.GuideLineSettings.LineColor,
				_btnColorGuide, _btnAlphaGuide);
		}

		/// <summary>
		/// Data is not collected here; listeners must call CollectData.
		/// </summary>
		private void OnDataChanged(object sender, EventArgs e)
		{
			try
			{
				if (_changedByCode)
				{					
					return;
				}

				// DataChanged is raised before the alpha buttons are updated, so its listeners
				// still see their previous AlphaColor.
				FireEvent_DataChanged();

				// Each alpha button takes the colour picked on its matching colour button.
				_btnAlphaGrid.AlphaColor = _btnColorGrid.CurrentColor;

				_btnAlphaGuide.AlphaColor = _btnColorGuide.CurrentColor;
			}
			catch (Exception err)
			{
				//showError
				LogHelper.ShowError(err);			
			}
		}

		private void FireEvent_DataChanged()
		{
			if (DataChanged != null)
			{
				DataChanged(this, new EventArgs());
			}
		}
	}
}
