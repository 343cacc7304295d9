/*
 * Builds an in-memory three-level hierarchy of areas, batteries and wells, and lets the Page's
 * click handlers add and remove top-level and second-level entries. The TreeAreaDataSource5
 * constructor fills two areas, each holding three batteries of four or five wells. It then
 * publishes itself through the static Page.observableStorage, so the handlers work on whichever
 * instance was constructed last. Areas and battery lists are ObservableCollections and raise
 * change notifications on add and remove, while well lists are plain List<Well> and raise none.
 * The handlers need a TreeAreaDataSource5 to exist before any click, since observableStorage
 * starts as null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;

namespace SLAppTest1
{
    /// <summary>
    /// Top-level node whose children are batteries; a new area starts with an empty ID and an empty
    /// battery collection.
    /// </summary>
    public class TreeArea
    {
        public TreeArea(string name)
        {
            Name = name;
            ID = string.Empty;
            // The backing field starts as null, so creating the collection here is what lets
            // callers Add batteries to a freshly built area without a null check.
            battery = new ObservableCollection<Battery>();
        }

        string m_name = "";
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// ID of this Area
        /// </summary>
        string m_id = string.Empty;
        public string ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        /// <summary>
        /// Batteries of this Area
        /// </summary>
        ObservableCollection<Battery> m_battery = null;
        public ObservableCollection<Battery> battery
        {
            get
            {
                return m_battery;
            }
            set
            {
                m_battery = value;
            }
        }
    }

    /// <summary>
    /// Second-level node whose children are wells, held in a List so changes to them raise no
    /// collection notifications.
    /// </summary>
    public class Battery
    {
        public Battery(string name)
        {
            Name = name;
            ID = string.Empty;
            // As with areas, the field initializer leaves the list null and this line is what
            // makes well.Add safe on a new battery.
            well = new List<Well>();
        }

        string m_name = "";
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// ID of this Battery
        /// </summary>
        string m_id = string.Empty;
        public string ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        /// <summary>
        /// Wells of this Battery
        /// </summary>
        List<Well> m_well = null;
        public List<Well> well
        {
            get
            {
                return m_well;
            }
            set
            {
                m_well = value;
            }
        }
    }


    /// <summary>
    /// Leaf node with no children, carrying only a name and an ID that stays empty unless set
    /// later.
    /// </summary>
    public class Well
    {
        public Well(string name)
        {
            Name = name;
            ID = string.Empty;
        }

        string m_name = "";
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// ID of this Well
        /// </summary>
        string m_id = string.Empty;
        public string ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }
    }



    /// <summary>
    /// Each area is added to the root collection before its batteries are filled in, so those
    /// batteries are added to a collection that is already in the tree.
    /// </summary>
    public class TreeAreaDataSource5 : ObservableCollection<TreeArea>
    {
        public TreeAreaDataSource5()
        {
            TreeArea areaA, areaB;
            Battery batteryAA, batteryAB, batteryAC, batteryBA, batteryBB, batteryBC;

            base.Add(areaA = new TreeArea("TreeArea A"));
            areaA.battery.Add(batteryAA = new Battery("battery A-A"));
            batteryAA.well.Add(new Well("well I A-A"));
            batteryAA.well.Add(new Well("well II A-A"));
            batteryAA.well.Add(new Well("well III A-A"));
            batteryAA.well.Add(new Well("well IV A-A"));
            batteryAA.well.Add(new Well("well V A-A"));

            areaA.battery.Add(batteryAB = new Battery("battery A-B"));
            batteryAB.well.Add(new Well("well Blue A-B"));
            batteryAB.well.Add(new Well("well Red A-B"));
            batteryAB.well.Add(new Well("well Yellow A-B"));
            batteryAB.well.Add(new Well("well Green A-B"));
            batteryAB.well.Add(new Well("well Orange A-B"));

            areaA.battery.Add(batteryAC = new Battery("battery A-C"));
            batteryAC.well.Add(new Well("well East A-C"));
            batteryAC.well.Add(new Well("well West A-C"));
            batteryAC.well.Add(new Well("well North A-C"));
            batteryAC.well.Add(new Well("well South A-C"));

            base.Add(areaB = new TreeArea("TreeArea B"));
            areaB.battery.Add(batteryBA = new Battery("battery B-A"));
            batteryBA.well.Add(new Well("well 1 B-A"));
            batteryBA.well.Add(new Well("well 2 B-A"));
            batteryBA.well.Add(new Well("well 3 B-A"));
            batteryBA.well.Add(new Well("well 4 B-A"));
            batteryBA.well.Add(new Well("well 5 B-A"));

            areaB.battery.Add(batteryBB = new Battery("battery B-B"));
            batteryBB.well.Add(new Well("well Diamond B-B"));
            batteryBB.well.Add(new Well("well Heart B-B"));
            batteryBB.well.Add(new Well("well Club B-B"));
            batteryBB.well.Add(new Well("well Spade B-B"));

            areaB.battery.Add(batteryBC = new Battery("battery B-C"));
            batteryBC.well.Add(new Well("well Alpha B-C"));
            batteryBC.well.Add(new Well("well Beta B-C"));
            batteryBC.well.Add(new Well("well Gamma B-C"));
            batteryBC.well.Add(new Well("well Delta B-C"));
            batteryBC.well.Add(new Well("well Epsilon B-C"));
            


            // Each construction overwrites the static reference, so the click handlers always
            // operate on the most recently built data source.
            Page.observableStorage = this;
        }
    }

    public partial class Page : UserControl
    {
        /// <summary>
        /// Shared by every Page instance and null until a TreeAreaDataSource5 constructor has run.
        /// </summary>
        public static TreeAreaDataSource5 observableStorage = null;


        public Page()
        {
            this.InitializeComponent();
        }


        void Button_Click_Add_Node_to_first_root(object sender, RoutedEventArgs e)
        {

            // The Count check keeps index 0 from being read on an empty root collection; the new
            // battery gets an empty well list and an empty ID.
            if (observableStorage.Count > 0)
            {
                observableStorage[0].battery.Add(new Battery("new battery"));
            }
        }

        void Button_Click_Dell_Node_from_first_root(object sender, RoutedEventArgs e)
        {
            if (observableStorage.Count > 0)
            {
                // Both checks are needed: the root may be empty, and the first area may have had
                // all its batteries removed by earlier clicks.
                if( observableStorage[0].battery.Count > 0)
                {
                    // Removes the last battery only; on the initial data the first area has three
                    // batteries, so index 2 ("battery A-C") goes first.
                    observableStorage[0].battery.RemoveAt(observableStorage[0].battery.Count - 1);
                }
            }
        }


        void Button_Click_Add_One_Node(object sender, RoutedEventArgs e)
        {
            // No Count check is needed because Add works on an empty collection; the new area
            // starts with no batteries.
            observableStorage.Add(new TreeArea("A new Node"));
        }

        void Button_Click_Dell_Last_Node(object sender, RoutedEventArgs e)
        {
            if (observableStorage.Count > 0)
            {
                // Removes from the end; after one add to the initial two areas Count is 3, so
                // index 2, the "A new Node" area, is removed.
                observableStorage.RemoveAt(observableStorage.Count - 1);
            }
        }

    }
}
