namespace Utilities
{
    internal static class Resources
    {
        internal const string OBLANKPAGE = "about:blank";

        internal const string OBLANK = "about:blank";

        internal const string OWAIT = "OWAIT";

        internal const string OWROOT = "OWROOT";

        internal const string ORESET = "ORESET";

        internal const string OBACK = "OBACK";

        internal const string OFORWARD = "OFORWARD";

        internal const string OSTOP = "OSTOP";

        internal const string ORELOAD = "ORELOAD";

        internal const string OHOME = "OHOME";

        internal const string ORESULT = "ORESULT";

        internal const string OFIND = "OFIND";

        internal const string OREF = "OREF";

        internal const string OSHOW = "OSHOW";

        internal const string RESTBAR = "RESTBAR";

        internal const string RESOB = "RESOB";

        internal const string RESMPIC = "RESMPIC";

        internal const string RESTB = "RESTB";

        internal const string RESMT = "RESMT";

        internal const string WB = "WB";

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
