/*
 * Builds a fixed sample hierarchy in its constructor: two tree areas, each holding two batteries,
 * each battery holding named wells; the object itself is the list of tree areas that callers read.
 */
using System.Collections.Generic;

namespace SLAppTest1
{
    /// <summary>
    /// Nothing is loaded from outside, so any change to the sample data means editing the
    /// constructor.
    /// </summary>
    public class TreeAreaDataSource : List<TreeArea>
    {
        public TreeAreaDataSource()
        {
        	
            // Reused for both areas and every battery.
            TreeArea treeArea;
            Battery battery;
            
            // Area A gets two batteries with five wells each.
            treeArea = new TreeArea("TreeArea A");
            base.Add(treeArea);
            battery = new Battery("batteryList A-A");
            treeArea.battery.Add(battery);
            battery.well.Add(new Well("wellList I A-A"));
            battery.well.Add(new Well("wellList II A-A"));
            battery.well.Add(new Well("wellList III A-A"));
            battery.well.Add(new Well("wellList IV A-A"));
            battery.well.Add(new Well("wellList V A-A"));
            
            battery = new Battery("batteryList A-B");
            treeArea.battery.Add(battery);
            battery.well.Add(new Well("wellList Blue A-B"));
            battery.well.Add(new Well("wellList Red A-B"));
            battery.well.Add(new Well("wellList Yellow A-B"));
            battery.well.Add(new Well("wellList Green A-B"));
            battery.well.Add(new Well("wellList Orange A-B"));

            // Area B gets two batteries with three wells each, so the whole tree holds 16 wells.
            treeArea = new TreeArea("TreeArea B");
            base.Add(treeArea);
            battery = new Battery("batteryList B-A");
            treeArea.battery.Add(battery);
            battery.well.Add(new Well("wellList 1 B-A"));
            battery.well.Add(new Well("wellList 2 B-A"));
            battery.well.Add(new Well("wellList 3 B-A"));

            battery = new Battery("batteryList B-B");
            treeArea.battery.Add(battery);
            battery.well.Add(new Well("wellList Diamond B-B"));
            battery.well.Add(new Well("wellList Heart B-B"));
            battery.well.Add(new Well("wellList Club B-B"));

        }
    }
}
