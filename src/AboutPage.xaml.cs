/*
 * Builds the about screen. The constructor creates a one-button application bar, fills the page
 * titles and a version line from Helper phrases, and the button's handler opens MainPage. All
 * visible text is set in code, so the XAML only supplies the named elements.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using BmiTracker.Language;

namespace BmiTracker
{
    public partial class AboutPage : PhoneApplicationPage  
    {
        #region Private Fields

        AppState _appState;
        Helper _lang = new Helper();

        #endregion

        #region Constructors

        public AboutPage()
        {
            // Required to initialize variables
            InitializeComponent();
            
            // Set up application bar and localised strings
            ApplicationBar = new Microsoft.Phone.Shell.ApplicationBar();

            // The application bar is created in code so that its button label can come from the
            // localised phrase table.
            ApplicationBarIconButton btnOK = new ApplicationBarIconButton(new Uri("/Toolkit.Content/ApplicationBar.Check.png", UriKind.Relative));
            btnOK.Click += new EventHandler(btnOK_Click);
            btnOK.Text = _lang.GetText(Helper.Phrase.OK).ToLower();
            ApplicationBar.Buttons.Add(btnOK);

            // Set localised text
            ApplicationTitle.Text = _lang.GetText(Helper.Phrase.APP_TITLE).ToUpper();
            PageTitle.Text = _lang.GetText(Helper.Phrase.ABOUT).ToLower();
            
            // Set-up version information
            try
            {
                // If any step of the version parsing throws, the empty catch below swallows it and
                // VersionInfo keeps the text it already had.
                string[] versionParts;
                string assemblyInformation;
                string formattedVersionNumber;

                // FullName has the form "Name, Version=major.minor.build.revision, Culture=...,
                // PublicKeyToken=...". The second comma field is " Version=...", the text after
                // '=' is the four-part number, and only "major.minor" is shown.
                assemblyInformation = Assembly.GetExecutingAssembly().FullName;
                assemblyInformation = assemblyInformation.Split(',')[1];
                assemblyInformation = assemblyInformation.Split('=')[1];

                // Get major and minor versions
                versionParts = assemblyInformation.Split('.');
                formattedVersionNumber = versionParts[0] + "." + versionParts[1];

                VersionInfo.Text = _lang.GetText(Helper.Phrase.VERSION) + ": " + formattedVersionNumber;
            }
            catch
            {
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));        
        }

        #endregion

    }
}
