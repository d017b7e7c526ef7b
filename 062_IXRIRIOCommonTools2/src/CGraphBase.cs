/*
 * Bit-flag enums that set how a graph is drawn, how it is viewed and which axis limits can be
 * edited; members of one enum are combined with bitwise OR.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using IXRIRIO.DeviceModule;

using IXRIRIO.ResourceManager;
using IXRIRIO.BaseResourceManager;

namespace IXRIRIO.CommonTools2 {
    [System.Flags]
    public enum TGraphPresentationFlags
    {
        /// <summary>
        /// Empty is zero, so a bitwise AND can't detect it; test for it by comparing the whole
        /// value with zero.
        /// </summary>
        Empty                       = 0,
        ShowAxis                    = 0x1,
        ShowGridY                   = 0x2,
        ShowGridX		            = 0x8,
        DataIsRelativ               = 0x10,
        ShowPoints                  = 0x20,
        autoScaleY                  = 0x40,
        automaticXOffsetTrim  	    = 0x80,
        increasing		            = 0x100,
        decreasing	    	        = 0x200,
    }

    [System.Flags]
    public enum TGraphViewFlags
    {
        None = 0,
        Isotrope = 0x1,
        CursorXY = 0x2,
        BarGraph = 0x4,
        XOriginLeft = 0x8,
        ShowName = 0x10,
        ShowArrows = 0x20,
        CenterBarGraphValues = 0x80,
        ShowLegend = 0x100,
        showGradiationNotOutside = 0x200,
        showDoubleGrid = 0x400,
        showBackground = 0x800,
        scaleFonts = 0x1000,
        equalYAxis = 0x2000,
        autoScaleX = 0x4000,
        squareSize = 0x8000,
    }

    [System.Flags]
    internal enum TEditRanges {
        /// <summary>
        /// Each member has its own bit, so EditMinX | EditMaxY is 0x9 and each limit can be tested
        /// on its own.
        /// </summary>
        None = 0,
        EditMinX = 0x1,
        EditMaxX = 0x2,
        EditMinY = 0x4,
        EditMaxY = 0x8,
    }
}
