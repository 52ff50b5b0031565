namespace Utilities
{
    internal static class Resources
    {
        internal const string OBLANKPAGE = "about:blank";

        internal const string OBLANK = "about:blank";

        internal const string OWAIT = "Address";

        internal const string OWROOT = "Go";

        internal const string ORESET = "Error";

        internal const string OBACK = "Back";

        internal const string OFORWARD = "Forward";

        internal const string OSTOP = "Stop";

        internal const string ORELOAD = "Reload";

        internal const string OHOME = "Home";

        internal const string ORESULT = "Browser home page";

        internal const string OFIND = "Search";

        internal const string OREF = "Print";

        internal const string OSHOW = "Pin";

        internal const string RESTBAR = "toolBar";

        internal const string RESOB = "buttonPanel";

        internal const string RESMPIC = "picture";

        internal const string RESTB = "addressBox";

        internal const string RESMT = "SpiderBrowser";

        internal const string WB = "Browser";

        internal const string OLINKATTR = "href";

        internal const string OCMD1 = "about:cmd1";

        internal const string OCMD2 = "about:cmd2";

        internal const string OCMD3 = "about:cmd3";

        internal const string OCMD4 = "about:cmd4";

        internal const string OCMD5 = "about:cmd5";

        internal const string OCMD6 = "about:cmd6";

        internal const string OCMD7 = "about:cmd7";

        internal const string OCMD8 = "about:cmd8";

        internal const string OCMD9 = "about:cmd9";

        internal const string OCMD10 = "about:cmd10";

        internal const string OCMD11 = "about:cmd11";

        internal const string OCMD12 = "about:cmd12";

        internal const string OCMD13 = "about:cmd13";

        internal const string OCMD14 = "about:cmd14";
    }
}
