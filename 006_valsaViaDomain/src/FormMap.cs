/*
 * Shows an image's GPS position and the map URL for it, and turns the dialog's OK button into a
 * map opener that leaves the dialog open. Init stores the GPS data and fills both labels. BuildUrl
 * derives the address from the stored data plus the current map settings, once for the label and
 * again on each click.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Where the image was taken (its GPS position and direction) and a button opening the map
    /// page of the settings' map provider centred there (the page address is a setting).
    /// </summary>
    internal class FormMap : SettingsDialogBase
    {
        private readonly Label _lblPosition;
        private readonly Label _lblUrl;
        /// <summary>
        /// Set by Init and read by BuildUrl; a null position, or one without a valid latitude and
        /// longitude, disables the OK button.
        /// </summary>
        private ImageGPSData _gpsData;

        public FormMap()
            : base(Properties.Resources.FormMap_Title)
        {
            _lblPosition = AddWide(new Label { AutoSize = true });
            // Turning UseMnemonic off keeps any & in the URL as text, and a zero maximum height
            // lets the label wrap long URLs at 420 pixels wide.
            _lblUrl = AddWide(new Label { AutoSize = true, UseMnemonic = false, MaximumSize = new System.Drawing.Size(420, 0) });
            _btnOK.Text = Properties.Resources.FormMap_OpenMap;
            // DialogResult.None keeps the dialog open after the map is launched; the Cancel
            // button, renamed Close, ends it.
            _btnOK.DialogResult = DialogResult.None;
            _btnOK.Click += OnOpenMapClick;
            _btnCancel.Text = Properties.Resources.Dialog_Close;
        }

        public void Init(ImageGPSData gpsData)
        {
            _gpsData = gpsData;
            bool valid = gpsData != null && gpsData.HasValidLatitude && gpsData.HasValidLongitude;
            _btnOK.Enabled = valid;
            if (!valid)
            {
                _lblPosition.Text = Properties.Resources.FormMap_NoGpsPosition;
                _lblUrl.Text = string.Empty;
                return;
            }
            // Altitude has no validity property: double.MaxValue marks it missing, and then it is left out.
            _lblPosition.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.FormMap_Position,
                gpsData.Latitude, gpsData.Longitude,
                gpsData.Altitude != double.MaxValue ? string.Format(CultureInfo.CurrentCulture, Properties.Resources.FormMap_Altitude, gpsData.Altitude) : string.Empty,
                gpsData.HasValidImageDirection ? string.Format(CultureInfo.CurrentCulture, Properties.Resources.FormMap_Direction, gpsData.ImageDirection) : string.Empty);
            _lblUrl.Text = BuildUrl();
        }

        private string BuildUrl()
        {
            AppEnvironment env = AppEnvironment.GetInstance();
            MapSettings settings = env.AppSettings.MapSettings;
            // The URL is always built with the OpenStreetMap builder and base URL; longitude is
            // the X centre and latitude the Y centre.
            MapUrlBuilder builder = new OpenStreetMapUrlBuilder();
            builder.BaseURL = env.MapURL.OpenStreetMap;
            builder.CenterX = _gpsData.Longitude;
            builder.CenterY = _gpsData.Latitude;
            builder.ZoomLevel = settings.ZoomLevel;
            builder.HasScalebar = settings.ShowScalebar;
            // The direction arrow needs both the setting and a valid image direction.
            builder.ShowDirection = settings.ShowDirection && _gpsData.HasValidImageDirection;
            builder.Direction = _gpsData.ImageDirection;
            return builder.ConstructURL();
        }

        private void OnOpenMapClick(object sender, EventArgs e)
        {
            try
            {
                // Any failure to launch the URL is reported through LogHelper instead of escaping
                // the click handler.
                Process.Start(BuildUrl());
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
