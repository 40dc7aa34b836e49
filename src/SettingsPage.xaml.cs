/*
 * Lets the user pick a measurement system and enter a height, editing an AppState loaded from
 * isolated storage under the key "AppState" each time the page is navigated to. If nothing is
 * stored, a new state gets a unit default chosen from the current culture. The radio-button and
 * text-box handlers change the state in memory and redraw the height boxes. The state is written
 * back when the page is left, but only once it holds a height or a weighing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using BmiTracker;
using BmiTracker.Language;

namespace BmiTracker
{
    public partial class SettingsPage : PhoneApplicationPage  
    {
        #region Private Fields

        /// <summary>
        /// This is null until OnNavigatedTo runs LoadData. The handlers and OnNavigatedFrom use it
        /// directly, so it must be loaded first.
        /// </summary>
        AppState _appState;

        Helper _lang = new Helper();
        
        #endregion

        #region Constructors

        public SettingsPage()
        {
            // Required to initialize variables
            InitializeComponent();
            
            // Set-up application bar and localised text strings
            ApplicationBar = new Microsoft.Phone.Shell.ApplicationBar();

            ApplicationBarIconButton btnDelete = new ApplicationBarIconButton(new Uri("/Toolkit.Content/appbar.delete.rest.png", UriKind.Relative));
            btnDelete.Click += new EventHandler(btnDelete_Click);
            btnDelete.Text = _lang.GetText(Helper.Phrase.DELETE).ToLower();
            ApplicationBar.Buttons.Add(btnDelete);

            ApplicationTitle.Text = _lang.GetText(Helper.Phrase.APP_TITLE).ToUpper();
            PageTitle.Text = _lang.GetText(Helper.Phrase.SETTINGS).ToLower();

            txtUnits.Text = _lang.GetText(Helper.Phrase.UNITS);
            rdoMetric.Content = _lang.GetText(Helper.Phrase.UNITS_METRIC);
            rdoPounds.Content = _lang.GetText(Helper.Phrase.UNITS_POUNDS);
            rdoStones.Content = _lang.GetText(Helper.Phrase.UNITS_STONES);

            txtHeightTitle.Text = _lang.GetText(Helper.Phrase.HEIGHT);
            buttonOK.Content = _lang.GetText(Helper.Phrase.OK).ToLower();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the user presses OK. The reload then finds no stored state,
            // so a fresh AppState with culture defaults replaces the one in memory.
            if (MessageBox.Show(_lang.GetText(Helper.Phrase.DELETE_ALL_DATA), _lang.GetText(Helper.Phrase.ARE_YOU_SURE), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                IsolatedStorageHelper.DeleteObject("AppState");
                LoadData();
            }
        }
        
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));        
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            LoadData();
        }

        private void LoadData()
        {
            _appState = IsolatedStorageHelper.GetObject<AppState>("AppState");

            if (_appState == null)
            {
                _appState = new AppState();
                // Only the exact names en-GB and en-US get imperial defaults; other names, such as
                // en-AU or fr-FR, fall to Metric.
                switch (_lang.CurrentCulture.Name)
                {
                    case "en-GB":
                        _appState.MeasurementSystem = AppState.MeasurementSystemType.ImperialStones;
                        break;

                    case "en-US":
                        _appState.MeasurementSystem = AppState.MeasurementSystemType.ImperialPounds;
                        break;

                    default:
                        _appState.MeasurementSystem = AppState.MeasurementSystemType.Metric;
                        break;
                }
            }

            // Setting IsChecked on a radio button that is already checked does not raise Checked
            // again, so UpdateHeightFields is called explicitly below.
            switch (_appState.MeasurementSystem)
            {
                case AppState.MeasurementSystemType.ImperialStones: rdoStones.IsChecked = true; break;
                case AppState.MeasurementSystemType.ImperialPounds: rdoPounds.IsChecked = true; break;
                case AppState.MeasurementSystemType.Metric: rdoMetric.IsChecked = true; break;
            }

            UpdateHeightFields();
        }

        /// <summary>
        /// Shows the stored height in the current system. Both imperial modes show feet and inches
        /// taken from HeightInches, and metric shows centimetres taken from HeightMetres.
        /// </summary>
        private void UpdateHeightFields()
        {
            switch (_appState.MeasurementSystem)
            {
                case AppState.MeasurementSystemType.ImperialStones:
                case AppState.MeasurementSystemType.ImperialPounds:

                    txtHeightSub.Visibility = Visibility.Visible;
                    titleHeightSub.Visibility = Visibility.Visible;

                    titleHeightMain.Text = _lang.GetText(Helper.Phrase.UNITS_FEET).ToLower();
                    titleHeightSub.Text = _lang.GetText(Helper.Phrase.UNITS_INCHES).ToLower();

                    // The cast binds before the division, so this is integer division of whole
                    // inches. For example, 70.5 inches gives 70 / 12 = 5 feet, and the line below
                    // leaves 70.5 - 60 = 10.5 inches.
                    try { txtHeightMain.Text = ((int)_appState.User.HeightInches / 12).ToString(); }
                    catch { txtHeightMain.Text = ""; }

                    try { txtHeightSub.Text = (_appState.User.HeightInches - (((int)_appState.User.HeightInches / 12) * 12)).ToString("0.#"); }
                    catch { txtHeightSub.Text = ""; }

                    break;

                case AppState.MeasurementSystemType.Metric:

                    txtHeightSub.Visibility = Visibility.Collapsed;
                    titleHeightSub.Visibility = Visibility.Collapsed;

                    titleHeightMain.Text = _lang.GetText(Helper.Phrase.UNITS_CENTIMETRES).ToLower();

                    // The format "0.#" keeps at most one decimal place and drops a trailing zero.
                    // For example, 1.778 m shows as "177.8" and 1.8 m shows as "180".
                    try { txtHeightMain.Text = (_appState.User.HeightMetres * 100).ToString("0.#"); }
                    catch { txtHeightMain.Text = ""; }

                    break;
            }
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);

            // An AppState with no height and no weighings is not saved, so choosing a unit alone
            // is not persisted, including right after a delete.
            if (_appState.User.HeightMetres > 0 || _appState.User.Weighings.Count > 0) IsolatedStorageHelper.SaveObject<AppState>("AppState", _appState);
        }

        /// <summary>
        /// Dispatches on the control's Name. A sender with any other name leaves the system
        /// unchanged but still refreshes the fields.
        /// </summary>
        private void rdoUnits_Checked(object sender, RoutedEventArgs e)
        {
            // Set measurement system
            switch (((RadioButton)sender).Name)
            {
                case "rdoMetric": _appState.MeasurementSystem = AppState.MeasurementSystemType.Metric; break;
                case "rdoPounds": _appState.MeasurementSystem = AppState.MeasurementSystemType.ImperialPounds; break;
                case "rdoStones": _appState.MeasurementSystem = AppState.MeasurementSystemType.ImperialStones; break;
            }

            // Refresh fields
            UpdateHeightFields();
        }

        private void txtHeight_LostFocus(object sender, RoutedEventArgs e)
        {
            switch (_appState.MeasurementSystem)
            {
                case AppState.MeasurementSystemType.ImperialStones:
                case AppState.MeasurementSystemType.ImperialPounds:
                    // Computes feet times 12 plus inches; for example, "5" and "10.5" give 70.5.
                    // An empty or non-numeric box makes the conversion throw, and the height
                    // becomes 0. The text is parsed with the current culture's number format.
                    try { _appState.User.HeightInches = (Convert.ToDecimal(txtHeightMain.Text) * 12) + Convert.ToDecimal(txtHeightSub.Text); }
                    catch { _appState.User.HeightInches = 0; }

                    // Writing the value back normalises both boxes. For example, "5" and "14" give
                    // 74 inches, which are redisplayed as "6" and "2".
                    try { txtHeightMain.Text = ((int)_appState.User.HeightInches / 12).ToString(); }
                    catch { }
                    try { txtHeightSub.Text = (_appState.User.HeightInches - (((int)_appState.User.HeightInches / 12) * 12)).ToString("0.#"); }
                    catch { }
                    break;

                case AppState.MeasurementSystemType.Metric:
                    // Divides centimetres by 100, so "178" stores 1.78 m. The User setter rounds
                    // the result to 3 decimal places.
                    try { _appState.User.HeightMetres = Convert.ToDecimal(txtHeightMain.Text) / 100; }
                    catch { _appState.User.HeightMetres = 0; }
                    try { txtHeightMain.Text = (_appState.User.HeightMetres * 100).ToString("0.#"); }
                    catch { }
                    break;
            }
        }

        private void txtHeight_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter) // this is what causes the TextBox to lose it's focus
            {
                // Pressing Enter commits the height the same way as leaving the box.
                TextBox myTextBox = (TextBox)sender;
                myTextBox.IsEnabled = false;
                myTextBox.IsEnabled = true;
                return;
            } 
        }


        #endregion

    }
}
