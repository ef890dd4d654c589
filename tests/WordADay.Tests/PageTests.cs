/*
 * Tests the page's colour taps and its countdown, each on a freshly started app. Tap needs exactly
 * one tap recognizer on the named view, as Single throws otherwise.
 */
using System;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using Xunit;
using WordADay.Helpers;

// DatabaseHandler is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WordADay.Tests
{
    public class PageTests
    {
        static void Tap(ContentPage page, string name)
        {
            var view = page.FindByName<View>(name);
            view.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(view);
        }

        [Fact]
        public void BackgroundTapStepsToTheNextColour()
        {
            var page = Phone.Start();
            Assert.Equal(Colors.MarineBackgroundColor, page.FindByName<View>("MainLayout").BackgroundColor);

            // One tap from the marine start moves the layout to dark and turns the tapped view
            // black.
            Tap(page, "ChangeBackgroundColorButton");

            Assert.Equal(Colors.DarkBackgroundColor, page.FindByName<View>("MainLayout").BackgroundColor);
            Assert.Equal(Colors.BlackBackgroundColor, page.FindByName<View>("ChangeBackgroundColorButton").BackgroundColor);
        }

        [Fact]
        public void TextTapTurnsEveryLabelBlack()
        {
            var page = Phone.Start();

            Tap(page, "ChangeTextColorButton");

            var labels = page.FindByName<StackLayout>("MainLayout").Children.OfType<Label>().ToList();
            // Counts only direct Label children of MainLayout, and there must be eight of them.
            Assert.Equal(8, labels.Count);
            Assert.All(labels, label => Assert.Equal(Colors.BlackTextColor, label.TextColor));
            Assert.Equal(Colors.WhiteTextColor, page.FindByName<View>("ChangeTextColorButton").BackgroundColor);
        }

        [Fact]
        public void CountdownShowsTheTimeLeftToSevenOClock()
        {
            var page = Phone.Start();

            Thread.Sleep(1500);

            var now = DateTime.Now;
            var next = now.Date.AddHours(7);
            // The target is the next 07:00: at 08:30 it is tomorrow's, 22:30 away, while at 06:00
            // it is today's, one hour away.
            if (now.Hour >= 7)
            {
                next = next.AddDays(1);
            }
            var shown = TimeSpan.ParseExact(page.FindByName<Label>("TextEcart").Text, @"hh\:mm\:ss", null);
            // Three seconds either way absorb the pause and the countdown's own refresh delay.
            Assert.InRange((next - now - shown).TotalSeconds, -3, 3);
        }
    }
}
