// Stand-in for the phone and Xamarin.Forms' platform renderer: it starts App, draws its page as
// text and turns typed numbers into button clicks and taps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    public static class Program
    {
        /// <summary>
        /// The platform's part of Forms.Init: the tests call it too, before they create App.
        /// </summary>
        public static void Init()
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }

        public static void Main()
        {
            Init();
            var page = (ContentPage)new WordADay.App().MainPage;
            var actions = Draw(page);
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "q")
            {
                if (int.TryParse(line, out int number) && number >= 1 && number <= actions.Count)
                {
                    var view = actions[number - 1];
                    if (view is Button button)
                    {
                        ((IButtonController)button).SendClicked();
                    }
                    else
                    {
                        view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view);
                    }
                }
                actions = Draw(page);
            }
        }

        /// <summary>
        /// Prints the page and returns its buttons and tappable views, numbered from 1 on screen.
        /// </summary>
        static List<View> Draw(ContentPage page)
        {
            Console.WriteLine("page {0}", page.Content.BackgroundColor.ToHex());
            var actions = new List<View>();
            Draw(page, actions);
            Console.Write("number to click or tap, empty line to redraw, q to quit> ");
            return actions;
        }

        static void Draw(Element element, List<View> actions)
        {
            foreach (var child in element.LogicalChildren)
            {
                if (child is Label label)
                {
                    Console.WriteLine("  {0} {1}", label.TextColor.ToHex(), label.Text);
                }
                else if (child is Button button)
                {
                    actions.Add(button);
                    Console.WriteLine("  [{0}] button {1}", actions.Count, button.Text);
                }
                else if (child is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                {
                    actions.Add(view);
                    Console.WriteLine("  [{0}] tap {1}", actions.Count, view.BackgroundColor.ToHex());
                }
                Draw(child, actions);
            }
        }
    }

    /// <summary>
    /// Main-thread calls run at once, named font sizes are a fixed number; the rest is not used.
    /// </summary>
    class PlatformServices : IPlatformServices
    {
        /// <summary>
        /// Always reports that no invoke is needed, where a real Forms platform reports true off
        /// its UI thread, so calls from any thread act on views directly.
        /// </summary>
        public bool IsInvokeRequired => false;
        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
        public string RuntimePlatform => "PhoneHost";
        public void BeginInvokeOnMainThread(Action action) => action();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
        /// <summary>
        /// Returns an empty request, with zero sizes, for every view, whereas a real platform
        /// measures the native control.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Color GetNamedColor(string name) => throw new NotSupportedException();
        public System.Threading.Tasks.Task<System.IO.Stream> GetStreamAsync(Uri uri, System.Threading.CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        /// <summary>
        /// Throws, whereas real platforms run the callback repeatedly until it returns false.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
    }

    class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
