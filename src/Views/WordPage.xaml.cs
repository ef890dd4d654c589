/*
 * Code-behind for the word page. It creates the WordViewModel as the binding context, handing it
 * the countdown label, and wires buttons that cycle the text and background palettes or ask for a
 * new word. Two integer counters drive the colors, and their setters repaint the named XAML
 * elements.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using WordADay.Models;
using WordADay.Helpers;
using WordADay.ViewModels;

using Plugin.LocalNotifications;

namespace WordADay.Views
{
    public partial class WordPage : ContentPage
    {
        public int _textColorValue;
        public int TextColorValue
        {
            get { return _textColorValue; }
            set
            {
                _textColorValue = value;
                TextMot.TextColor = Colors.GetAlternateTextColor(_textColorValue);
                TextDefinition.TextColor = Colors.GetAlternateTextColor(_textColorValue);
                TextExemple.TextColor = Colors.GetAlternateTextColor(_textColorValue);
                TextType.TextColor = Colors.GetAlternateTextColor(_textColorValue);
                TextEcart.TextColor = Colors.GetAlternateTextColor(_textColorValue);
                TextEtymologie.TextColor = Colors.GetAlternateTextColor(_textColorValue);
                TextSynonyme.TextColor = Colors.GetAlternateTextColor(_textColorValue);
                TextAntonyme.TextColor = Colors.GetAlternateTextColor(_textColorValue);
                // The button shows the palette entry at index + 1, which with two text colors is
                // always the opposite color.
                ChangeTextColorButton.BackgroundColor = Colors.GetAlternateTextColor(_textColorValue + 1);
            }
        }

        private int _backgroundColorValue;
        public int BackgroundColorValue
        {
            get { return _backgroundColorValue; }
            set
            {
                _backgroundColorValue = value;
                MainLayout.BackgroundColor = Colors.GetAlternateBackgroundColor(_backgroundColorValue);
                // The button shows the next entry, so value 6 gives a marine layout and a dark
                // button.
                ChangeBackgroundColorButton.BackgroundColor = Colors.GetAlternateBackgroundColor(_backgroundColorValue + 1);
            }
        }

        WordViewModel ViewModel
        {
            get { return BindingContext as WordViewModel; }
        }

        public WordPage()
        {
            
			// This must run before the color setters because they touch the XAML elements.
			InitializeComponent();
            TextColorValue = 0;
            BackgroundColorValue = 6;

			// The ViewModel getter returns null until this assignment.
			BindingContext = new WordViewModel(TextEcart);
		}

        /// <summary>
        /// Polls every 200 ms until a word is displayed, then overwrites the synonym label.
        /// </summary>
        private async void DetectWord()
        {
            do
            {
                await Task.Delay(200);

            }
            while (ViewModel.DisplayedWord == null);

            TextSynonyme.Text = "Synonyme" + ViewModel.DisplayedWord.Synonyme;
        }

        void ChangeBackgroundColor(object sender, EventArgs e)
        {
            BackgroundColorValue++;
        }

        void ChangeTextColor(object sender, EventArgs e)
        {
            TextColorValue++;
        }
        void Button_OnClicked(object sender, EventArgs e)
        {
            // Resets the countdown, retires the current word, shows another and starts a new
            // download.
            ViewModel.ChangeWordRandomly();
        }

    }
}
