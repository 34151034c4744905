/*
 * Builds the ribbon from the bottom up: the buttons go into the panel, the panel into a tab, and
 * the tab into the ribbon control, which is docked at the top of the window's content. Drag and
 * drop is switched on only after the window has loaded, and then the application runs its message
 * loop on that window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Windows;

namespace RibbonExample
{
    /// <summary>
    /// What a host program does with the library: a window with a ribbon of one tab whose panel
    /// holds a button, a split button and a check-list button, with customisation by drag and drop
    /// turned on.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF windows and controls must be created on a single-threaded apartment thread; without
        /// this attribute, constructing them throws.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            RibbonPanel panel = new RibbonPanel { UID = "Draw" };
            panel.Items.Add(new RibbonButton { Id = "Line", Text = "Line", Size = RibbonItemSize.Large, Orientation = Orientation.Vertical });

            RibbonSplitButton shapes = new RibbonSplitButton { Id = "Shapes", Text = "Shapes" };
            shapes.Items.Add(new RibbonButton { Id = "Circle", Text = "Circle" });
            shapes.Items.Add(new RibbonButton { Id = "Rectangle", Text = "Rectangle" });
            panel.Items.Add(shapes);

            RibbonChecklistButton show = new RibbonChecklistButton { Id = "Show", Text = "Show" };
            show.Items.Add(new RibbonButton { Id = "Grid", Text = "Grid" });
            show.Items.Add(new RibbonButton { Id = "Rulers", Text = "Rulers" });
            panel.Items.Add(show);

            RibbonTab tab = new RibbonTab { Id = "Home", Name = "Home" };
            tab.Panels.Add(panel);

            RibbonControl ribbon = new RibbonControl();
            ribbon.Tabs.Add(tab);

            DockPanel root = new DockPanel();
            // The text block is added last, so it fills the space below the ribbon, because a
            // DockPanel stretches its last child by default.
            DockPanel.SetDock(ribbon, Dock.Top);
            root.Children.Add(ribbon);
            root.Children.Add(new TextBlock { Text = "Drag the ribbon's items to rearrange them; right-click one to delete it.", Margin = new Thickness(8) });

            Window window = new Window { Title = "Ribbon example", Width = 640, Height = 360, Content = root };
            window.Loaded += (sender, e) =>
            {
                // Two switches are set here: the shared manager's and this ribbon's own.
                ComponentManager.RibbonDragDropManager.DragAndDropEnabled = true;
                ribbon.DragAndDropActive = true;
            };
            new Application().Run(window);
        }
    }
}
