// Stand-in for the Silverlight plug-in that starts the app in a web page: it starts SLAppTest1,
// prints the page as text and clicks the buttons whose captions it reads from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SLAppTest1.Host
{
    static class Program
    {
        static int Main()
        {
            App app = new App();
            app.RaiseStartup();
            StackPanel panel = (StackPanel)((Page)app.RootVisual).Content;
            Print(panel);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Button button = panel.Children.OfType<Button>().FirstOrDefault(b => (string)b.Content == line);
                if (button == null)
                {
                    Console.WriteLine("There is no button \"" + line + "\".");
                }
                else
                {
                    button.PerformClick();
                    Print(panel);
                }
                // Queued dispatcher work runs here, once per input line, not by itself as in
                // Silverlight.
                Deployment.Current.Dispatcher.ProcessQueue();
            }
            app.RaiseExit();
            return 0;
        }

        static void Print(StackPanel panel)
        {
            foreach (RadTreeView tree in panel.Children.OfType<RadTreeView>())
            {
                Print(tree.Items, "");
            }
            foreach (Button button in panel.Children.OfType<Button>())
            {
                Console.WriteLine("[" + button.Content + "]");
            }
        }

        static void Print(List<RadTreeViewItem> items, string indent)
        {
            foreach (RadTreeViewItem item in items)
            {
                Console.WriteLine(indent + ((TextBlock)item.Header).Text);
                Print(item.Items, indent + "  ");
            }
        }
    }
}
