/*
 * Drives the app's main page: it reads the saved AppState each time the page is navigated to,
 * fills the statistics, history and graph pivots from it, and writes it back when the user
 * navigates away. Weighings added or deleted here change _appState in memory and then call
 * RefreshData, which rebuilds all three pivots, and nothing is saved until OnNavigatedFrom. Every
 * BMI shown is computed from User.HeightMetres and each weighing's WeightKilograms, whatever unit
 * system is chosen; the unit system only changes how weights and height are formatted. Trial
 * copies accept at most seven weighings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;
using Microsoft.Phone.Shell;
using System.Reflection;
using Microsoft.Phone.Marketplace;

namespace BmiTracker
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Null until LoadData runs, and it stays null when no state has been saved; the methods
        /// that format or add weighings expect it to be set.
        /// </summary>
        private AppState _appState;
        /// <summary>
        /// Every label on this page is looked up through this helper by a Phrase key rather than
        /// written inline.
        /// </summary>
        private Language.Helper _lang = new Language.Helper();
        /// <summary>
        /// Replaced in the constructor by the licence check and then left unchanged for the page's
        /// lifetime.
        /// </summary>
        private bool _isTrial = true;

        /// <summary>
        /// Builds the application bar in code and fills every label before any data is loaded; the
        /// data arrives later through OnNavigatedTo.
        /// </summary>
        public MainPage()
        {
            InitializeComponent();

            // Put application bar buttons on page
            ApplicationBar appBar = new ApplicationBar();

            ApplicationBarIconButton appBarButtonSetting = new ApplicationBarIconButton(new Uri("/Toolkit.Content/appbar.feature.settings.rest.png", UriKind.Relative));
            appBarButtonSetting.Click += new EventHandler(btnSettings_Click);
            // Application bar labels are lowercased here, as are the pivot headers below, while
            // the page title is uppercased.
            appBarButtonSetting.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.SETTINGS_SHORT).ToLower();
            appBar.Buttons.Add(appBarButtonSetting);

            ApplicationBarIconButton appBarButtonAbout = new ApplicationBarIconButton(new Uri("/Toolkit.Content/appbar.questionmark.rest.png", UriKind.Relative));
	        appBarButtonAbout.Click += new EventHandler(btnAbout_Click);
            appBarButtonAbout.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.ABOUT).ToLower();
            appBar.Buttons.Add(appBarButtonAbout);

            ApplicationBarIconButton appBarButtonReview = new ApplicationBarIconButton(new Uri("/Toolkit.Content/appbar.favs.rest.png", UriKind.Relative));
            appBarButtonReview.Click += new EventHandler(btnReview_Click);
            appBarButtonReview.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.REVIEW).ToLower();
            appBar.Buttons.Add(appBarButtonReview);

            ApplicationBar = appBar;

            // Checked once per page instance, so a purchase made while this page exists is not
            // seen until a new page is constructed.
            _isTrial = CheckIsTrial();

            // Setup controls
            if (_isTrial)
            {
                // A trial copy shows the trial title and a visible buy button; a full copy
                // collapses the button.
                this.pivotTitle.Title = _lang.GetText(BmiTracker.Language.Helper.Phrase.APP_TITLE_TRIAL).ToUpper();
                this.buttonBuy.Content = _lang.GetText(BmiTracker.Language.Helper.Phrase.BUY_APP);
                this.buttonBuy.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.pivotTitle.Title = _lang.GetText(BmiTracker.Language.Helper.Phrase.APP_TITLE).ToUpper();
                this.buttonBuy.Visibility = System.Windows.Visibility.Collapsed;
            }

            this.pivotItemWeight.Header = _lang.GetText(BmiTracker.Language.Helper.Phrase.WEIGHT).ToLower();
            this.setupText.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.SETUP_DESCRIPTION);
            this.btnSetup.Content = _lang.GetText(BmiTracker.Language.Helper.Phrase.SETUP).ToLower();

            this.txtWeightDescription.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.WEIGHT_DESCRIPTION);
            this.buttonAdd.Content = _lang.GetText(BmiTracker.Language.Helper.Phrase.ADD).ToLower();
            this.txtLast.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.LAST_ENTRY);

            this.pivotItemHistory.Header = _lang.GetText(BmiTracker.Language.Helper.Phrase.HISTORY).ToLower();
            this.txtDeleteDescription.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.DELETE_DESCRIPTION);

            this.pivotItemGraph.Header = _lang.GetText(BmiTracker.Language.Helper.Phrase.GRAPH).ToLower();

            this.pivotItemStatistics.Header = _lang.GetText(BmiTracker.Language.Helper.Phrase.STATISTICS).ToLower();

            this.txtLastWeighing.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.LAST_ENTRY);
            this.txtHeight.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.HEIGHT);
            this.txtWeight.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.WEIGHT);
            this.txtBmi.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.BMI);
            this.txtCategory.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.CATEGORY);
            this.txtPrime.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.BMI_PRIME);

            this.pivotItemCategories.Header = _lang.GetText(BmiTracker.Language.Helper.Phrase.CATEGORY_TITLE).ToLower();
            this.txtCat00.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.CATEGORY);
            this.txtCat01.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.BMI);

            // The category table is written by hand: each pair sets a label and its range text,
            // e.g. 16.ToString("0.00") gives "16.00" in the current culture. These bounds are
            // independent of BMI.ClassificationDefinitions, so both must be edited together.
            this.txtCat10.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.BMI_LT16);
            this.txtCat11.Text = "< " + 16.ToString("0.00");
            this.txtCat20.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.BMI_GE16_LT17);
            this.txtCat21.Text = 16.ToString("0.00") + " - " + 16.99.ToString("0.00");
            this.txtCat30.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.BMI_GE17_LT185);
            this.txtCat31.Text = 17.ToString("0.00") + " - " + 18.49.ToString("0.00");
            this.txtCat40.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.BMI_GE185_LT25);
            this.txtCat41.Text = 18.5.ToString("0.00") + " - " + 24.99.ToString("0.00");
            this.txtCat50.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.BMI_GE25_LT30);
            this.txtCat51.Text = 25.ToString("0.00") + " - " + 29.99.ToString("0.00");
            this.txtCat60.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.BMI_GE30_LT35);
            this.txtCat61.Text = 30.ToString("0.00") + " - " + 34.99.ToString("0.00");
            this.txtCat70.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.BMI_GE35_LT40);
            this.txtCat71.Text = 35.ToString("0.00") + " - " + 39.99.ToString("0.00");
            this.txtCat80.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.BMI_GE40);
            this.txtCat81.Text = ">= " + 40.ToString("0.00");
        }

        /// <summary>
        /// Asks the Marketplace licence API; true means the app is running as a trial.
        /// </summary>
        private bool CheckIsTrial()
        {
            return new LicenseInformation().IsTrial();
        }

        /// <summary>
        /// Saves a set of sample weighings and loads them.
        /// </summary>
        private void LoadDataTest()
        {
            // Replaces any state already stored under the "AppState" key with ten sample weighings
            // spread over 19 days, then reloads it through the normal path.
            _appState = new AppState();

            // Set up defaults
            _appState.MeasurementSystem = AppState.MeasurementSystemType.ImperialStones;
            _appState.User.HeightMetres = 1.95M; // 6' 5" = 78"
            _appState.User.Weighings.Add(new Weighing(new DateTime(2011, 8, 17), 99.75M)); // 15.75st = 220
            _appState.User.Weighings.Add(new Weighing(new DateTime(2011, 8, 20), 100M));
            _appState.User.Weighings.Add(new Weighing(new DateTime(2011, 8, 22), 99.5M));
            _appState.User.Weighings.Add(new Weighing(new DateTime(2011, 8, 24), 99.25M));
            _appState.User.Weighings.Add(new Weighing(new DateTime(2011, 8, 25), 99));
            _appState.User.Weighings.Add(new Weighing(new DateTime(2011, 8, 26), 99));
            _appState.User.Weighings.Add(new Weighing(new DateTime(2011, 8, 27), 98.5M));
            _appState.User.Weighings.Add(new Weighing(new DateTime(2011, 8, 28), 98.75M));
            _appState.User.Weighings.Add(new Weighing(new DateTime(2011, 8, 30), 98.5M));
            _appState.User.Weighings.Add(new Weighing(new DateTime(2011, 9, 4), 94.25M));
            
            IsolatedStorageHelper.SaveObject<AppState>("AppState", _appState);

            // Now actually load for real for completeness
            LoadData();
        }

        /// <summary>
        /// Loads at the start of the app.
        /// </summary>
        private void LoadData()
        {
            // A missing file yields null, which selects the setup view; malformed content is not
            // caught here.
            _appState = IsolatedStorageHelper.GetObject<AppState>("AppState");
            if (_appState == null)
            {
                // With no saved state the add form is hidden, and the setup panel's button leads
                // to the settings page.
                this.addWeightGrid.Visibility = System.Windows.Visibility.Collapsed;
                this.setupPanel.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Stones entry uses two boxes, whole stones plus leftover pounds, so only that
                // case shows the second box and its title; the other systems hide them.
                switch (_appState.MeasurementSystem)
                {
                    case AppState.MeasurementSystemType.ImperialStones:
                        this.titleWeightSub.Visibility = System.Windows.Visibility.Visible;
                        this.txtWeightSub.Visibility = System.Windows.Visibility.Visible;
                        this.titleWeightMain.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.UNITS_STONES).ToLower();
                        this.titleWeightSub.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.UNITS_POUNDS).ToLower();
                        break;

                    case AppState.MeasurementSystemType.ImperialPounds:
                        this.titleWeightSub.Visibility = System.Windows.Visibility.Collapsed;
                        this.txtWeightSub.Visibility = System.Windows.Visibility.Collapsed;
                        this.titleWeightMain.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.UNITS_POUNDS).ToLower();
                        break;

                    case AppState.MeasurementSystemType.Metric:
                        this.titleWeightSub.Visibility = System.Windows.Visibility.Collapsed;
                        this.txtWeightSub.Visibility = System.Windows.Visibility.Collapsed;
                        this.titleWeightMain.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.UNITS_KILOGRAMS).ToLower();
                        break;
                }
            }

            // Runs in both branches; with null state each pivot shows its empty form.
            RefreshData();
        }

        /// <summary>
        /// Rebuilds all three pivots from _appState. It is called after every load, add and delete
        /// so that the views stay in step.
        /// </summary>
        private void RefreshData()
        {
            LoadStatistics();
            LoadHistory();
            LoadGraph();
        }

        /// <summary>
        /// Loads the statistics pivot item
        /// </summary>
        private void LoadStatistics()
        {
            // Picks the latest weighing by date rather than the last one added, because new
            // weighings are appended whatever their date.
            Weighing lastWeighing = null;
            
            if (_appState != null)
            {
                lastWeighing = _appState.User.Weighings.OrderByDescending(x => x.WeighDate).FirstOrDefault();
            }

            // Called even when _appState is null; FormatHeight's catch then turns the failed
            // dereference into a single space.
            this.txtHeightValue.Text = FormatHeight();

            if (lastWeighing != null)
            {
                // Example: 1.95 m and 99.75 kg give BMI 26.23, a Prime of 1.05 and the Overweight
                // category.
                decimal bmi = BMI.Calculate(_appState.User.HeightMetres, lastWeighing.WeightKilograms);
                this.txtLastWeighingValue.Text = lastWeighing.WeighDate.ToString("D");
                this.txtWeightValue.Text = FormatWeight(lastWeighing);
                this.txtBmiValue.Text = bmi.ToString("0.00");
                this.txtPrimeValue.Text = BMI.CalculatePrime(bmi).ToString("0.00");
                this.txtCategoryValue.Text = BMI.GetClassification(bmi);
            }
            else
            {
                // Each value is cleared with a single space rather than empty text, the same
                // placeholder that FormatHeight returns.
                this.txtLastWeighingValue.Text = ' '.ToString();
                this.txtWeightValue.Text = ' '.ToString();
                this.txtBmiValue.Text = ' '.ToString();
                this.txtCategoryValue.Text = ' '.ToString();
                this.txtPrimeValue.Text = ' '.ToString();
            }
        }

        /// <summary>
        /// Loads the history pivot item.
        /// </summary>
        private void LoadHistory()
        {
            // Looked up once outside the query rather than once per row.
            string deleteText = _lang.GetText(BmiTracker.Language.Helper.Phrase.DELETE).ToLower();

            if (_appState == null)
            {
                this.listHistory.ItemsSource = null;
            }
            else
            {
                // Builds one anonymous row per weighing, newest first, for the list's item
                // template. Change compares against the nearest strictly earlier weighing and
                // rounds both BMIs to two places before subtracting, so it matches the values
                // shown: 26.23 after 26.30 gives -0.07. The third section of the format string
                // makes a zero change read +0.00. The oldest weighing has no earlier one, so its
                // Change is null.
                this.listHistory.ItemsSource = (from Weighing x in _appState.User.Weighings.OrderByDescending(x => x.WeighDate)
                                                select new
                                                {
                                                    // MenuDelete_Click reads this property by reflection
                                                    // and parses it with the same "D" pattern, so
                                                    // changing the format here breaks deletion.
                                                    Title = x.WeighDate.ToString("D"),
                                                    BMIDescription = _lang.GetText(BmiTracker.Language.Helper.Phrase.BMI),
                                                    BMIValue = BMI.Calculate(_appState.User.HeightMetres, x.WeightKilograms).ToString("0.00"),
                                                    Change = (from Weighing p in _appState.User.Weighings.Where(p => p.WeighDate < x.WeighDate).OrderByDescending(p => p.WeighDate)
                                                              select 
                                                              ((Convert.ToDecimal(BMI.Calculate(_appState.User.HeightMetres, x.WeightKilograms).ToString("0.00"))) - Convert.ToDecimal(BMI.Calculate(_appState.User.HeightMetres, p.WeightKilograms).ToString("0.00"))).ToString("+0.00;-0.00;+0.00")
                                                             ).FirstOrDefault(),
                                                    Detail = FormatWeight(x),
                                                    DeleteText = deleteText
                                                });
            }
        }

        /// <summary>
        /// Loads the graph pivot item.
        /// </summary>
        private void LoadGraph()
        {
            // days stays 0 when there is no state or no weighing, which sends those cases into the
            // early return; everything after that return can assume a non-empty list.
            DateTime minDate, maxDate;
            int days = 0;

            if (_appState != null)
            {
                if (_appState.User.Weighings != null && _appState.User.Weighings.Count > 0)
                {
                    // First and last dates
                    minDate = _appState.User.Weighings.Select(x => x.WeighDate).Min();
                    maxDate = _appState.User.Weighings.Select(x => x.WeighDate).Max();
                    // Counts both end days, so weighings 18 days apart give 19, and weighings that
                    // all fall on one day give 1 and are not graphed.
                    days = (maxDate - minDate).Days + 1;
                }
            }

            // If there's only one day the graph chokes
            if (days <= 1)
            {
                // With one day or none, the chart is hidden and the info text explains why; the
                // method returns before it touches the axes or series.
                this.historyChart.Visibility = System.Windows.Visibility.Collapsed;
                this.chartInfo.Visibility = System.Windows.Visibility.Visible;
                this.chartInfo.Text = _lang.GetText(BmiTracker.Language.Helper.Phrase.NOT_ENOUGH_DATA_TO_SHOW_GRAPH);
                return;
            }

            // The format to use on the horizontal axis
            System.Globalization.DateTimeFormatInfo df = 
                System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;

            // Min and max BMI values
            decimal minBMI = _appState.User.Weighings.Select(x => BMI.Calculate(_appState.User.HeightMetres, x.WeightKilograms)).Min();
            decimal maxBMI = _appState.User.Weighings.Select(x => BMI.Calculate(_appState.User.HeightMetres, x.WeightKilograms)).Max();
            // The range selects the vertical step below. For example, BMIs from about 24.79 to
            // 26.30 give a range of 1.51, which falls in the second band and gets 0.5 steps
            // labelled to one decimal.
            decimal rangeBMI = maxBMI - minBMI;

            // Clear the current series and axes
            this.historyChart.Series.Clear();
            // Cleared before rebuilding because this method runs on every refresh; without it,
            // each call would add another pair of axes and another series.
            this.historyChart.Axes.Clear();
            
            // Active the chart, hide the info placeholder
            this.historyChart.Visibility = System.Windows.Visibility.Visible;
            this.chartInfo.Visibility = System.Windows.Visibility.Collapsed;

            // Create the horizontal axis
            System.Windows.Controls.DataVisualization.Charting.DateTimeAxis horzAxis =
                new System.Windows.Controls.DataVisualization.Charting.DateTimeAxis();
            // This interval is set again after the series is built, where the interval type is
            // also chosen.
            horzAxis.Interval = 1;
            horzAxis.Orientation = System.Windows.Controls.DataVisualization.Charting.AxisOrientation.X;
            horzAxis.ShowGridLines = true;
            this.historyChart.Axes.Add(horzAxis);

            // The horizontal axis labels uses .Net date formats
            System.Windows.Style dateLabelStyle = new System.Windows.Style(typeof(System.Windows.Controls.DataVisualization.Charting.DateTimeAxisLabel));
            // Shortens the culture's short date pattern to a two-digit year, e.g. M/d/yyyy becomes
            // M/d/yy, and wraps it as a composite format for each label.
            dateLabelStyle.Setters.Add(new System.Windows.Setter(System.Windows.Controls.DataVisualization.Charting.DateTimeAxisLabel.StringFormatProperty, "{0:" + df.ShortDatePattern.Replace("yyyy", "yy") + "}"));
            horzAxis.AxisLabelStyle = dateLabelStyle;

            // Create the vertical axis
            System.Windows.Controls.DataVisualization.Charting.LinearAxis vertAxis = 
                new System.Windows.Controls.DataVisualization.Charting.LinearAxis();
            // Whole numbers are the default; only the two finest bands below switch to one
            // decimal.
            string vertFormat = "{0:0}";
            // The step widens as the range grows, e.g. a range of 15 falls in the band up to 19
            // and gets steps of 2, about eight gridlines.
            if (rangeBMI <= 1.1M)
            {
                vertAxis.Interval = 0.100;
                vertFormat = "{0:0.0}";
            }
            else if (rangeBMI <= 7M)
            {
                vertAxis.Interval = 0.5;
                vertFormat = "{0:0.0}";
            }
            else if (rangeBMI <= 10M)
            {
                vertAxis.Interval = 1;
            }
            else if (rangeBMI <= 19M)
            {
                vertAxis.Interval = 2;
            }
            else if (rangeBMI <= 33M)
            {
                vertAxis.Interval = 5;
            }
            else
            {
                vertAxis.Interval = 10;
            }
            vertAxis.Orientation = System.Windows.Controls.DataVisualization.Charting.AxisOrientation.Y;
            vertAxis.ShowGridLines = true;
            this.historyChart.Axes.Add(vertAxis);

            // Set the decimal places on the BMI in the vertical axis
            System.Windows.Style intLabelStyle = new System.Windows.Style(typeof(System.Windows.Controls.DataVisualization.Charting.NumericAxisLabel));
            // The chosen format reaches every vertical label through a style on NumericAxisLabel.
            intLabelStyle.Setters.Add(new System.Windows.Setter(System.Windows.Controls.DataVisualization.Charting.NumericAxisLabel.StringFormatProperty, vertFormat));
            vertAxis.AxisLabelStyle = intLabelStyle;

            // Add the series to the chart from the data
            System.Windows.Controls.DataVisualization.Charting.AreaSeries series = new System.Windows.Controls.DataVisualization.Charting.AreaSeries();
            series.Title = "t";
            // These path names must match the anonymous properties built below, WeighDate and BMI,
            // because the series reads its values by name.
            series.IndependentValuePath = "WeighDate";
            series.DependentValuePath = "BMI";
            // Points are sorted oldest first so the area is drawn from left to right, and ToList
            // fixes the values at the time of this refresh.
            series.ItemsSource =
                (from Weighing x in _appState.User.Weighings.OrderBy(x => x.WeighDate)
                 select new
                 {
                     WeighDate = x.WeighDate,
                     BMI = BMI.Calculate(_appState.User.HeightMetres, x.WeightKilograms)
                 }).ToList();

            // Dynamically add labels on the bottom axis as the periods/data gets larger
            horzAxis.Interval = 1;
            // Label spacing scales with the span in days: 6 days labels every 2nd day, 19 days
            // falls in the weekly band with a one-week interval, 100 days labels every month, and
            // anything over 450 days switches to yearly labels with the interval of 1 set just
            // above.
            if (days <= 17)
            {
                // Show every day
                horzAxis.IntervalType = System.Windows.Controls.DataVisualization.Charting.DateTimeIntervalType.Days;
                if (days <= 5)
                {
                    horzAxis.Interval = 1;
                }
                else if (days <= 8)
                {
                    horzAxis.Interval = 2;
                }
                else if (days <= 11)
                {
                    horzAxis.Interval = 3;
                }
                else if (days <= 17)
                {
                    horzAxis.Interval = 4;
                }
            }
            else if (days <= 70)
            {
                // Show every Monday
                horzAxis.IntervalType = System.Windows.Controls.DataVisualization.Charting.DateTimeIntervalType.Weeks;
                if (days <= 40)
                {
                    horzAxis.Interval = 1;
                }
                else if (days <= 70)
                {
                    horzAxis.Interval = 2;
                }
            }
            else if (days <= 450)
            {
                // Show every month
                horzAxis.IntervalType = System.Windows.Controls.DataVisualization.Charting.DateTimeIntervalType.Months;
                if (days <= 150)
                {
                    horzAxis.Interval = 1;
                }
                else if (days <= 240)
                {
                    horzAxis.Interval = 2;
                }
                else if (days <= 330)
                {
                    horzAxis.Interval = 3;
                }
                else if (days <= 450)
                {
                    horzAxis.Interval = 4;
                }

            }
            else
            {
                // Show every year
                horzAxis.IntervalType = System.Windows.Controls.DataVisualization.Charting.DateTimeIntervalType.Years;
            }

            this.historyChart.Series.Add(series);
        }

        /// <summary>
        /// Formats a weighing according to imperial or metric units. So rather than 
        /// the user seeing 'BMI' and '85.001 kilos' they see, 'BMI' and '191 lb'.
        /// </summary>
        /// <param name="weighing">A single weighing with weight stored in kilos.</param>
        /// <returns>A string formatted according to the user's unit of measurement.</returns>
        private string FormatWeight(Weighing weighing)
        {
            Language.Helper.Phrase phrase;
            string output;

            // Requires _appState to be set; every caller reaches this only with loaded state.
            switch (_appState.MeasurementSystem)
            {
                case AppState.MeasurementSystemType.ImperialStones:
                    // Decompose kilo value into stones and pounds
                    int intStones = (int)weighing.WeightPounds / 14;
                    // The (int) cast applies before the division, so stones come from whole pounds
                    // by integer division: 220.5 lb gives 220 / 14 = 15 stones and 220.5 - 210 =
                    // 10.5 pounds left over.
                    decimal remainderPounds = weighing.WeightPounds - (((int)weighing.WeightPounds / 14) * 14);

                    // Handle the typo'ish case of 1 stone x pounds needing 'pound' instead of 'pounds'
                    phrase = remainderPounds == 1 ? BmiTracker.Language.Helper.Phrase.UNITS_POUND_SHORT : BmiTracker.Language.Helper.Phrase.UNITS_POUNDS_SHORT;

                    // Joins the whole stones, the stones abbreviation, the leftover pounds to at
                    // most one decimal, and the singular or plural pounds abbreviation, with
                    // single spaces between them.
                    output =
                        intStones.ToString() +
                        " " + _lang.GetText(BmiTracker.Language.Helper.Phrase.UNITS_STONES_SHORT) +
                        " " + remainderPounds.ToString("0.#") +
                        " " + _lang.GetText(phrase);
                    break;

                case AppState.MeasurementSystemType.ImperialPounds:
                    // Handle the case of 1 pound needing 'pound' instead of 'pounds'
                    phrase = weighing.WeightPounds == 1 ? BmiTracker.Language.Helper.Phrase.UNITS_POUND_SHORT : BmiTracker.Language.Helper.Phrase.UNITS_POUNDS_SHORT;

                    // Pounds are shown to two decimals, and the singular word is chosen only for
                    // exactly 1.
                    output = weighing.WeightPounds.ToString("0.00") +
                        " " + _lang.GetText(phrase);
                    break;

                case AppState.MeasurementSystemType.Metric:
                // An unrecognised stored id falls through to kilograms here.
                default:
                    output = weighing.WeightKilograms.ToString("0.00") + 
                        " " + _lang.GetText(BmiTracker.Language.Helper.Phrase.UNITS_KILOGRAMS_SHORT);
                    break;
            }

            return output;
        }

        /// <summary>
        /// Formats the height according to imperial or metric units 
        /// e.g. returns 181.5cm or 5' 10.5".
        /// </summary>
        /// <returns>A string containing the formatted height.</returns>
        private string FormatHeight()
        {
            string output;

            try
            {
                // Only Metric reads HeightMetres. Both imperial systems display HeightInches,
                // which is stored separately, while BMI always uses HeightMetres.
                switch (_appState.MeasurementSystem)
                {
                    case AppState.MeasurementSystemType.Metric:
                        // Height stored in m
                        decimal cm = _appState.User.HeightMetres * 100.0M;
                        // E.g. 1.955 m becomes 195.5, printed with the centimetre abbreviation;
                        // "0.#" keeps at most one decimal.
                        output = cm.ToString("0.#") + " " + _lang.GetText(BmiTracker.Language.Helper.Phrase.UNITS_CENTIMETRES_SHORT);
                        break;

                    default:
                        // Height stored in imperial inches
                        int imperialFeet = (int)_appState.User.HeightInches / 12;
                        // E.g. 70.5 inches gives 70 / 12 = 5 feet (the cast applies before the
                        // division) and 70.5 - 60 = 10.5 inches, printed as 5' 10.5".
                        decimal imperialInches = _appState.User.HeightInches - (imperialFeet * 12);
                        output = imperialFeet + "' " + imperialInches.ToString("0.#") + '"';
                        break;
                }
            }
            catch 
            {
                // Return a space if we've got some sort of problem with height
                output = ' '.ToString();
            }

            return output;
        }

        /// <summary>
        /// Manages the display for the graph/chart. :)
        /// </summary>
        protected override void OnOrientationChanged(OrientationChangedEventArgs e)
        {
            base.OnOrientationChanged(e);

            // Orientations not listed share the portrait branch through default. Templates come
            // from application resources by key; a missing key makes the cast return null, and
            // that null is assigned to the chart.
            switch (e.Orientation)
            {
                case PageOrientation.Portrait:
                case PageOrientation.PortraitDown:
                case PageOrientation.PortraitUp:
                default:
                    this.historyChart.Template = Application.Current.Resources["PhoneChartPortraitTemplate"] as ControlTemplate;
                    break;

                case PageOrientation.Landscape:
                case PageOrientation.LandscapeLeft:
                case PageOrientation.LandscapeRight:
                    this.historyChart.Template = Application.Current.Resources["PhoneChartLandscapeTemplate"] as ControlTemplate;
                    break;
            }
        }
        #region System events

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // Reloads from storage on every arrival. Because OnNavigatedFrom saves before leaving,
            // the round trip keeps the in-memory state unless the stored file was rewritten in
            // between.
            LoadData();
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);

            // Nothing is written when no state was ever loaded, so the setup view appears again on
            // the next visit.
            if (_appState != null)
            {
                IsolatedStorageHelper.SaveObject<AppState>("AppState", _appState);
            }
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/SettingsPage.xaml", UriKind.Relative));
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/AboutPage.xaml", UriKind.Relative));
        }

        private void btnReview_Click(object sender, EventArgs e)
        {
            // Launches the Marketplace review task for this app.
            MarketplaceReviewTask marketplaceReviewTask = new MarketplaceReviewTask();

            marketplaceReviewTask.Show();
        }

        #endregion

        #region Controls events

        /// <summary>
        /// Reads the date and weight boxes, converts them according to the unit system, and appends
        /// the weighing, asking first if it would replace one with the same date. Expects _appState
        /// to be loaded, which is the case while LoadData leaves the add form visible.
        /// </summary>
        private void buttonAdd_Click(object sender, RoutedEventArgs e)
        {
            // Trial edition only allows <= 7 weighings
            if (_isTrial && _appState.User.Weighings.Count >= 7)
            {
                // Once seven weighings are stored, a trial copy refuses the eighth; OK opens the
                // store page, and either answer leaves the list unchanged.
                if (MessageBox.Show(
                        _lang.GetText(BmiTracker.Language.Helper.Phrase.TRIAL_DESCRIPTION)
                        , _lang.GetText(BmiTracker.Language.Helper.Phrase.BUY_APP).ToUpper()
                        , MessageBoxButton.OKCancel
                    ) == MessageBoxResult.OK)
                {
                    MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
                    marketplaceDetailTask.Show();
                }
                
                return;
            }

            // Each parse below is wrapped on its own and uses the current culture's number format,
            // so a bad box leaves its part of the weight unset rather than stopping the add.
            Weighing weigh = new Weighing();
            weigh.WeighDate = Convert.ToDateTime(this.weighDatePicker.Value);

            switch (_appState.MeasurementSystem)
            {
                // Stones entry is the main box times 14 plus the pounds box, e.g. 15 and 10.5 give
                // 210 + 10.5 = 220.5 lb; a bad pounds box still keeps the stones.
                case AppState.MeasurementSystemType.ImperialStones:
                    // Assume stones from the main text box
                    try { weigh.WeightPounds = Convert.ToDecimal(this.txtWeightMain.Text) * 14; }
                    catch { }

                    // Add any pounds from the sub text box
                    try { weigh.WeightPounds += Convert.ToDecimal(this.txtWeightSub.Text); }
                    catch { }

                    break;

                case AppState.MeasurementSystemType.ImperialPounds:
                    // Assume pounds from the main text box
                    try { weigh.WeightPounds = Convert.ToDecimal(this.txtWeightMain.Text); }
                    catch { }
                    break;

                case AppState.MeasurementSystemType.Metric:
                    // Assume kilograms from the main text box
                    try { weigh.WeightKilograms = Convert.ToDecimal(this.txtWeightMain.Text); }
                    catch { }
                    break;
            }

            // Only weightings > 0kg will be stored
            if (weigh.WeightKilograms > 0)
            {
                var existing = _appState.User.Weighings.Where(x => x.WeighDate == weigh.WeighDate).FirstOrDefault(); 
                // An existing weighing with an equal DateTime is removed only after OK; Cancel
                // returns without adding anything.
                if (existing != null)
                {
                    // We have a weighing for this date already
                    if (MessageBox.Show(_lang.GetText(BmiTracker.Language.Helper.Phrase.OVERWRITE_DATA_FOR_THIS_DATE)
                            , _lang.GetText(BmiTracker.Language.Helper.Phrase.ARE_YOU_SURE)
                            , MessageBoxButton.OKCancel
                        ) == MessageBoxResult.OK)
                    {
                        _appState.User.Weighings.Remove(existing);
                    }
                    else
                    {
                        return;
                    }
                } 
                
                // The new entry is appended, not inserted by date; each view that needs an order
                // sorts the list itself.
                _appState.User.Weighings.Add(weigh);
                this.gridLast.Visibility = System.Windows.Visibility.Visible;
                this.txtLastTitle.Text = weigh.WeighDate.ToString("D");
                // Shows a one-line summary of the weighing just added: the BMI label, the value
                // such as 26.23, and the formatted weight, separated by runs of spaces.
                this.txtLastDetail.Text = 
                    _lang.GetText(BmiTracker.Language.Helper.Phrase.BMI)
                    + "  " + BMI.Calculate(_appState.User.HeightMetres, weigh.WeightKilograms).ToString("0.00")
                    + "   " + FormatWeight(weigh);
                // Rebuilds the pivots from memory only; the list is written to storage when the
                // page is left.
                RefreshData();
            }
        }

        /// <summary>
        /// Deletes the weighing behind a history row's context menu. The row object is anonymous,
        /// so its Title is read by reflection and parsed back with the long date pattern. The
        /// parsed value has no time of day, so only a weighing stored at midnight matches, and
        /// First throws if none does.
        /// </summary>
        private void MenuDelete_Click(object sender, RoutedEventArgs e)
        {
            // Maps the menu's DataContext, which is the row object, back to its ListBoxItem
            // container.
            ListBoxItem l = this.listHistory.ItemContainerGenerator
                .ContainerFromItem(((sender as MenuItem).DataContext)) as ListBoxItem;
            
            // Get the title out of the list
            PropertyInfo property = l.Content.GetType().GetProperty("Title");
            object value = property.GetValue(l.Content, null);

            // Convert to a master DateTime
            DateTime dt = DateTime.ParseExact(value.ToString(), "D", null);

            if (l != null)
            {
                var weighing = _appState.User.Weighings.Where(x => x.WeighDate == dt).First();
                _appState.User.Weighings.Remove(weighing);
                RefreshData();
            }
        }

        private void txtWeight_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key.Equals(System.Windows.Input.Key.Enter))
            {
                // Disabling and then re-enabling the box on Enter makes it lose focus, which
                // closes the on-screen keyboard and keeps the typed text.
                TextBox t = (TextBox)sender;
                t.IsEnabled = false;
                t.IsEnabled = true;
            }
        }

        private void buttonBuy_Click(object sender, RoutedEventArgs e)
        {
            // Opens this app's Marketplace detail page, where the full version can be bought.
            MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
            marketplaceDetailTask.Show();
        }

        private void btnSetup_Click(object sender, RoutedEventArgs e)
        {
            // The setup button and the application bar's settings button both lead to the same
            // page.
            NavigationService.Navigate(new Uri("/SettingsPage.xaml", UriKind.Relative));
        }
        #endregion
    }
}
