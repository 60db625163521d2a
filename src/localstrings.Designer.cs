namespace FaceProfiler {
    using System.Reflection;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class localstrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal localstrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FaceProfiler.localstrings", typeof(localstrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string APP_TITLE {
            get {
                return ResourceManager.GetString("APP_TITLE", resourceCulture);
            }
        }
        
        internal static string BTN_CALCMIN {
            get {
                return ResourceManager.GetString("BTN_CALCMIN", resourceCulture);
            }
        }
        
        internal static string BTN_CALCOPT {
            get {
                return ResourceManager.GetString("BTN_CALCOPT", resourceCulture);
            }
        }
        
        internal static string BTN_CANCEL {
            get {
                return ResourceManager.GetString("BTN_CANCEL", resourceCulture);
            }
        }
        
        internal static string BTN_CHECKALL {
            get {
                return ResourceManager.GetString("BTN_CHECKALL", resourceCulture);
            }
        }
        
        internal static string BTN_CLEARALL {
            get {
                return ResourceManager.GetString("BTN_CLEARALL", resourceCulture);
            }
        }
        
        internal static string BTN_CLOSE {
            get {
                return ResourceManager.GetString("BTN_CLOSE", resourceCulture);
            }
        }
        
        internal static string BTN_DELETE {
            get {
                return ResourceManager.GetString("BTN_DELETE", resourceCulture);
            }
        }
        
        internal static string BTN_DONE {
            get {
                return ResourceManager.GetString("BTN_DONE", resourceCulture);
            }
        }
        
        internal static string BTN_ENTERREFAZIMUTH {
            get {
                return ResourceManager.GetString("BTN_ENTERREFAZIMUTH", resourceCulture);
            }
        }
        
        internal static string BTN_ENTERXYZREF {
            get {
                return ResourceManager.GetString("BTN_ENTERXYZREF", resourceCulture);
            }
        }
        
        internal static string BTN_ESTIMATEDRILLANGLE {
            get {
                return ResourceManager.GetString("BTN_ESTIMATEDRILLANGLE", resourceCulture);
            }
        }
        
        internal static string BTN_EXIT {
            get {
                return ResourceManager.GetString("BTN_EXIT", resourceCulture);
            }
        }
        
        internal static string BTN_FACE {
            get {
                return ResourceManager.GetString("BTN_FACE", resourceCulture);
            }
        }
        
        internal static string BTN_MANUAL {
            get {
                return ResourceManager.GetString("BTN_MANUAL", resourceCulture);
            }
        }
        
        internal static string BTN_NEW {
            get {
                return ResourceManager.GetString("BTN_NEW", resourceCulture);
            }
        }
        
        internal static string BTN_NEXT {
            get {
                return ResourceManager.GetString("BTN_NEXT", resourceCulture);
            }
        }
        
        internal static string BTN_NOTE {
            get {
                return ResourceManager.GetString("BTN_NOTE", resourceCulture);
            }
        }
        
        internal static string BTN_OK {
            get {
                return ResourceManager.GetString("BTN_OK", resourceCulture);
            }
        }
        
        internal static string BTN_OLD {
            get {
                return ResourceManager.GetString("BTN_OLD", resourceCulture);
            }
        }
        
        internal static string BTN_OPEN {
            get {
                return ResourceManager.GetString("BTN_OPEN", resourceCulture);
            }
        }
        
        internal static string BTN_PLOT {
            get {
                return ResourceManager.GetString("BTN_PLOT", resourceCulture);
            }
        }
        
        internal static string BTN_PREV {
            get {
                return ResourceManager.GetString("BTN_PREV", resourceCulture);
            }
        }
        
        internal static string BTN_PRINT {
            get {
                return ResourceManager.GetString("BTN_PRINT", resourceCulture);
            }
        }
        
        internal static string BTN_PRINTDOTDOTDOT {
            get {
                return ResourceManager.GetString("BTN_PRINTDOTDOTDOT", resourceCulture);
            }
        }
        
        internal static string BTN_RENAME {
            get {
                return ResourceManager.GetString("BTN_RENAME", resourceCulture);
            }
        }
        
        internal static string BTN_REPORTS {
            get {
                return ResourceManager.GetString("BTN_REPORTS", resourceCulture);
            }
        }
        
        internal static string BTN_RESHOOT {
            get {
                return ResourceManager.GetString("BTN_RESHOOT", resourceCulture);
            }
        }
        
        internal static string BTN_SAVE {
            get {
                return ResourceManager.GetString("BTN_SAVE", resourceCulture);
            }
        }
        
        internal static string BTN_SAVEAS {
            get {
                return ResourceManager.GetString("BTN_SAVEAS", resourceCulture);
            }
        }
        
        internal static string BTN_SEAMBOTTOM {
            get {
                return ResourceManager.GetString("BTN_SEAMBOTTOM", resourceCulture);
            }
        }
        
        internal static string BTN_SEAMTOP {
            get {
                return ResourceManager.GetString("BTN_SEAMTOP", resourceCulture);
            }
        }
        
        internal static string BTN_SHOOT {
            get {
                return ResourceManager.GetString("BTN_SHOOT", resourceCulture);
            }
        }
        
        internal static string BTN_SKIP {
            get {
                return ResourceManager.GetString("BTN_SKIP", resourceCulture);
            }
        }
        
        internal static string BTN_START {
            get {
                return ResourceManager.GetString("BTN_START", resourceCulture);
            }
        }
        
        internal static string BTN_TABLE {
            get {
                return ResourceManager.GetString("BTN_TABLE", resourceCulture);
            }
        }
        
        internal static string CAP_ADJUSTANGLE {
            get {
                return ResourceManager.GetString("CAP_ADJUSTANGLE", resourceCulture);
            }
        }
        
        internal static string CAP_ADJUSTOFFSET {
            get {
                return ResourceManager.GetString("CAP_ADJUSTOFFSET", resourceCulture);
            }
        }
        
        internal static string CAP_ADJUSTTOE {
            get {
                return ResourceManager.GetString("CAP_ADJUSTTOE", resourceCulture);
            }
        }
        
        internal static string CAP_ANGLE {
            get {
                return ResourceManager.GetString("CAP_ANGLE", resourceCulture);
            }
        }
        
        internal static string CAP_ANGLEDEVICE {
            get {
                return ResourceManager.GetString("CAP_ANGLEDEVICE", resourceCulture);
            }
        }
        
        internal static string CAP_AZ {
            get {
                return ResourceManager.GetString("CAP_AZ", resourceCulture);
            }
        }
        
        internal static string CAP_BENCHHEIGHT {
            get {
                return ResourceManager.GetString("CAP_BENCHHEIGHT", resourceCulture);
            }
        }
        
        internal static string CAP_BURDEN {
            get {
                return ResourceManager.GetString("CAP_BURDEN", resourceCulture);
            }
        }
        
        internal static string CAP_BURDENGRID {
            get {
                return ResourceManager.GetString("CAP_BURDENGRID", resourceCulture);
            }
        }
        
        internal static string CAP_BURDENINTERVAL {
            get {
                return ResourceManager.GetString("CAP_BURDENINTERVAL", resourceCulture);
            }
        }
        
        internal static string CAP_BURDENTABLE {
            get {
                return ResourceManager.GetString("CAP_BURDENTABLE", resourceCulture);
            }
        }
        
        internal static string CAP_CALCULATEBURDEN {
            get {
                return ResourceManager.GetString("CAP_CALCULATEBURDEN", resourceCulture);
            }
        }
        
        internal static string CAP_CHECKPROFILESFORREPORT {
            get {
                return ResourceManager.GetString("CAP_CHECKPROFILESFORREPORT", resourceCulture);
            }
        }
        
        internal static string CAP_CHOOSEDRILLHOLE {
            get {
                return ResourceManager.GetString("CAP_CHOOSEDRILLHOLE", resourceCulture);
            }
        }
        
        internal static string CAP_CHOOSEJOB {
            get {
                return ResourceManager.GetString("CAP_CHOOSEJOB", resourceCulture);
            }
        }
        
        internal static string CAP_CHOOSEPROFILE {
            get {
                return ResourceManager.GetString("CAP_CHOOSEPROFILE", resourceCulture);
            }
        }
        
        internal static string CAP_CHOOSEREPORTTYPE {
            get {
                return ResourceManager.GetString("CAP_CHOOSEREPORTTYPE", resourceCulture);
            }
        }
        
        internal static string CAP_COLORMONO {
            get {
                return ResourceManager.GetString("CAP_COLORMONO", resourceCulture);
            }
        }
        
        internal static string CAP_COMMPORT {
            get {
                return ResourceManager.GetString("CAP_COMMPORT", resourceCulture);
            }
        }
        
        internal static string CAP_COORDINATETABLE {
            get {
                return ResourceManager.GetString("CAP_COORDINATETABLE", resourceCulture);
            }
        }
        
        internal static string CAP_DATECREATED {
            get {
                return ResourceManager.GetString("CAP_DATECREATED", resourceCulture);
            }
        }
        
        internal static string CAP_DATEMODIFIED {
            get {
                return ResourceManager.GetString("CAP_DATEMODIFIED", resourceCulture);
            }
        }
        
        internal static string CAP_DEFINEREFERENCEAZIMUTH {
            get {
                return ResourceManager.GetString("CAP_DEFINEREFERENCEAZIMUTH", resourceCulture);
            }
        }
        
        internal static string CAP_DEFINEREFERENCEPOINT {
            get {
                return ResourceManager.GetString("CAP_DEFINEREFERENCEPOINT", resourceCulture);
            }
        }
        
        internal static string CAP_DELETE {
            get {
                return ResourceManager.GetString("CAP_DELETE", resourceCulture);
            }
        }
        
        internal static string CAP_DELETEJOB {
            get {
                return ResourceManager.GetString("CAP_DELETEJOB", resourceCulture);
            }
        }
        
        internal static string CAP_DEPTH {
            get {
                return ResourceManager.GetString("CAP_DEPTH", resourceCulture);
            }
        }
        
        internal static string CAP_DEPTHINCREMENT {
            get {
                return ResourceManager.GetString("CAP_DEPTHINCREMENT", resourceCulture);
            }
        }
        
        internal static string CAP_DEPTHVSBURDENFORPROFILE {
            get {
                return ResourceManager.GetString("CAP_DEPTHVSBURDENFORPROFILE", resourceCulture);
            }
        }
        
        internal static string CAP_DESCRIPTION {
            get {
                return ResourceManager.GetString("CAP_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string CAP_DISPLAY {
            get {
                return ResourceManager.GetString("CAP_DISPLAY", resourceCulture);
            }
        }
        
        internal static string CAP_DISTANCE {
            get {
                return ResourceManager.GetString("CAP_DISTANCE", resourceCulture);
            }
        }
        
        internal static string CAP_DRILLANGLE {
            get {
                return ResourceManager.GetString("CAP_DRILLANGLE", resourceCulture);
            }
        }
        
        internal static string CAP_DRILLANGLEINCREMENT {
            get {
                return ResourceManager.GetString("CAP_DRILLANGLEINCREMENT", resourceCulture);
            }
        }
        
        internal static string CAP_DRILLHOLE {
            get {
                return ResourceManager.GetString("CAP_DRILLHOLE", resourceCulture);
            }
        }
        
        internal static string CAP_DRILLHOLEDESCRIPTION {
            get {
                return ResourceManager.GetString("CAP_DRILLHOLEDESCRIPTION", resourceCulture);
            }
        }
        
        internal static string CAP_DRILLHOLENAME {
            get {
                return ResourceManager.GetString("CAP_DRILLHOLENAME", resourceCulture);
            }
        }
        
        internal static string CAP_DRILLHOLENUMBER {
            get {
                return ResourceManager.GetString("CAP_DRILLHOLENUMBER", resourceCulture);
            }
        }
        
        internal static string CAP_DRILLHOLEPARAMETERSFORPROFILE {
            get {
                return ResourceManager.GetString("CAP_DRILLHOLEPARAMETERSFORPROFILE", resourceCulture);
            }
        }
        
        internal static string CAP_DRILLHOLES {
            get {
                return ResourceManager.GetString("CAP_DRILLHOLES", resourceCulture);
            }
        }
        
        internal static string CAP_ENTERHOLELOCATION {
            get {
                return ResourceManager.GetString("CAP_ENTERHOLELOCATION", resourceCulture);
            }
        }
        
        internal static string CAP_ENTERLICENSEKEY {
            get {
                return ResourceManager.GetString("CAP_ENTERLICENSEKEY", resourceCulture);
            }
        }
        
        internal static string CAP_EXIT {
            get {
                return ResourceManager.GetString("CAP_EXIT", resourceCulture);
            }
        }
        
        internal static string CAP_FACEPROFILEROPTIONS {
            get {
                return ResourceManager.GetString("CAP_FACEPROFILEROPTIONS", resourceCulture);
            }
        }
        
        internal static string CAP_GRAPHOPTIONS {
            get {
                return ResourceManager.GetString("CAP_GRAPHOPTIONS", resourceCulture);
            }
        }
        
        internal static string CAP_GRAPHSIZE {
            get {
                return ResourceManager.GetString("CAP_GRAPHSIZE", resourceCulture);
            }
        }
        
        internal static string CAP_HDFROMCREST {
            get {
                return ResourceManager.GetString("CAP_HDFROMCREST", resourceCulture);
            }
        }
        
        internal static string CAP_HOLE {
            get {
                return ResourceManager.GetString("CAP_HOLE", resourceCulture);
            }
        }
        
        internal static string CAP_HORIZONTALBURDENLINES {
            get {
                return ResourceManager.GetString("CAP_HORIZONTALBURDENLINES", resourceCulture);
            }
        }
        
        internal static string CAP_INC {
            get {
                return ResourceManager.GetString("CAP_INC", resourceCulture);
            }
        }
        
        internal static string CAP_INSTHT {
            get {
                return ResourceManager.GetString("CAP_INSTHT", resourceCulture);
            }
        }
        
        internal static string CAP_JOB {
            get {
                return ResourceManager.GetString("CAP_JOB", resourceCulture);
            }
        }
        
        internal static string CAP_JOBNAME {
            get {
                return ResourceManager.GetString("CAP_JOBNAME", resourceCulture);
            }
        }
        
        internal static string CAP_LASERDATA {
            get {
                return ResourceManager.GetString("CAP_LASERDATA", resourceCulture);
            }
        }
        
        internal static string CAP_MAXANGLE {
            get {
                return ResourceManager.GetString("CAP_MAXANGLE", resourceCulture);
            }
        }
        
        internal static string CAP_MINBURDEN {
            get {
                return ResourceManager.GetString("CAP_MINBURDEN", resourceCulture);
            }
        }
        
        internal static string CAP_NEW {
            get {
                return ResourceManager.GetString("CAP_NEW", resourceCulture);
            }
        }
        
        internal static string CAP_NEWJOB {
            get {
                return ResourceManager.GetString("CAP_NEWJOB", resourceCulture);
            }
        }
        
        internal static string CAP_NOTE {
            get {
                return ResourceManager.GetString("CAP_NOTE", resourceCulture);
            }
        }
        
        internal static string CAP_OFFSET {
            get {
                return ResourceManager.GetString("CAP_OFFSET", resourceCulture);
            }
        }
        
        internal static string CAP_OFFSETEQUALS {
            get {
                return ResourceManager.GetString("CAP_OFFSETEQUALS", resourceCulture);
            }
        }
        
        internal static string CAP_OLD {
            get {
                return ResourceManager.GetString("CAP_OLD", resourceCulture);
            }
        }
        
        internal static string CAP_OPEN {
            get {
                return ResourceManager.GetString("CAP_OPEN", resourceCulture);
            }
        }
        
        internal static string CAP_OPTBURDEN {
            get {
                return ResourceManager.GetString("CAP_OPTBURDEN", resourceCulture);
            }
        }
        
        internal static string CAP_ORIGINCOORDINATES {
            get {
                return ResourceManager.GetString("CAP_ORIGINCOORDINATES", resourceCulture);
            }
        }
        
        internal static string CAP_PHOTOSIZE {
            get {
                return ResourceManager.GetString("CAP_PHOTOSIZE", resourceCulture);
            }
        }
        
        internal static string CAP_PLOTFLOORSHOTS {
            get {
                return ResourceManager.GetString("CAP_PLOTFLOORSHOTS", resourceCulture);
            }
        }
        
        internal static string CAP_PLOTSCALING {
            get {
                return ResourceManager.GetString("CAP_PLOTSCALING", resourceCulture);
            }
        }
        
        internal static string CAP_PRESSNEWDRILLHOLE {
            get {
                return ResourceManager.GetString("CAP_PRESSNEWDRILLHOLE", resourceCulture);
            }
        }
        
        internal static string CAP_PRESSNEWPROFILE {
            get {
                return ResourceManager.GetString("CAP_PRESSNEWPROFILE", resourceCulture);
            }
        }
        
        internal static string CAP_PRINTSHOTTABLE {
            get {
                return ResourceManager.GetString("CAP_PRINTSHOTTABLE", resourceCulture);
            }
        }
        
        internal static string CAP_PROFILE {
            get {
                return ResourceManager.GetString("CAP_PROFILE", resourceCulture);
            }
        }
        
        internal static string CAP_PROFILEDESCRIPTION {
            get {
                return ResourceManager.GetString("CAP_PROFILEDESCRIPTION", resourceCulture);
            }
        }
        
        internal static string CAP_PROFILENAME {
            get {
                return ResourceManager.GetString("CAP_PROFILENAME", resourceCulture);
            }
        }
        
        internal static string CAP_PROFILENOTES {
            get {
                return ResourceManager.GetString("CAP_PROFILENOTES", resourceCulture);
            }
        }
        
        internal static string CAP_PROFILENUMBER {
            get {
                return ResourceManager.GetString("CAP_PROFILENUMBER", resourceCulture);
            }
        }
        
        internal static string CAP_PROFILES {
            get {
                return ResourceManager.GetString("CAP_PROFILES", resourceCulture);
            }
        }
        
        internal static string CAP_REFERENCEANGLE {
            get {
                return ResourceManager.GetString("CAP_REFERENCEANGLE", resourceCulture);
            }
        }
        
        internal static string CAP_REFERENCEAZIMUTH {
            get {
                return ResourceManager.GetString("CAP_REFERENCEAZIMUTH", resourceCulture);
            }
        }
        
        internal static string CAP_REFERENCEHOLE {
            get {
                return ResourceManager.GetString("CAP_REFERENCEHOLE", resourceCulture);
            }
        }
        
        internal static string CAP_REFERENCEORIGIN {
            get {
                return ResourceManager.GetString("CAP_REFERENCEORIGIN", resourceCulture);
            }
        }
        
        internal static string CAP_REPORTFILE {
            get {
                return ResourceManager.GetString("CAP_REPORTFILE", resourceCulture);
            }
        }
        
        internal static string CAP_REPORTFORMAT {
            get {
                return ResourceManager.GetString("CAP_REPORTFORMAT", resourceCulture);
            }
        }
        
        internal static string CAP_REPORTS {
            get {
                return ResourceManager.GetString("CAP_REPORTS", resourceCulture);
            }
        }
        
        internal static string CAP_REPORTTYPE {
            get {
                return ResourceManager.GetString("CAP_REPORTTYPE", resourceCulture);
            }
        }
        
        internal static string CAP_SAVEREPORT {
            get {
                return ResourceManager.GetString("CAP_SAVEREPORT", resourceCulture);
            }
        }
        
        internal static string CAP_SCALETOESHOT {
            get {
                return ResourceManager.GetString("CAP_SCALETOESHOT", resourceCulture);
            }
        }
        
        internal static string CAP_SD {
            get {
                return ResourceManager.GetString("CAP_SD", resourceCulture);
            }
        }
        
        internal static string CAP_SELECTSERIALPORT {
            get {
                return ResourceManager.GetString("CAP_SELECTSERIALPORT", resourceCulture);
            }
        }
        
        internal static string CAP_SETORIGIN {
            get {
                return ResourceManager.GetString("CAP_SETORIGIN", resourceCulture);
            }
        }
        
        internal static string CAP_SHOOTHOLELOCATION {
            get {
                return ResourceManager.GetString("CAP_SHOOTHOLELOCATION", resourceCulture);
            }
        }
        
        internal static string CAP_SHOOTORIGIN {
            get {
                return ResourceManager.GetString("CAP_SHOOTORIGIN", resourceCulture);
            }
        }
        
        internal static string CAP_SHOOTTOCREST {
            get {
                return ResourceManager.GetString("CAP_SHOOTTOCREST", resourceCulture);
            }
        }
        
        internal static string CAP_SHOOTTOFLOOR {
            get {
                return ResourceManager.GetString("CAP_SHOOTTOFLOOR", resourceCulture);
            }
        }
        
        internal static string CAP_SHOOTTOTOE {
            get {
                return ResourceManager.GetString("CAP_SHOOTTOTOE", resourceCulture);
            }
        }
        
        internal static string CAP_SHOTTABLE {
            get {
                return ResourceManager.GetString("CAP_SHOTTABLE", resourceCulture);
            }
        }
        
        internal static string CAP_SHOTTYPE {
            get {
                return ResourceManager.GetString("CAP_SHOTTYPE", resourceCulture);
            }
        }
        
        internal static string CAP_SHOWFLOORSHOTS {
            get {
                return ResourceManager.GetString("CAP_SHOWFLOORSHOTS", resourceCulture);
            }
        }
        
        internal static string CAP_STEM {
            get {
                return ResourceManager.GetString("CAP_STEM", resourceCulture);
            }
        }
        
        internal static string CAP_STEMDEPTH {
            get {
                return ResourceManager.GetString("CAP_STEMDEPTH", resourceCulture);
            }
        }
        
        internal static string CAP_SUBDRILL {
            get {
                return ResourceManager.GetString("CAP_SUBDRILL", resourceCulture);
            }
        }
        
        internal static string CAP_SUMMARY {
            get {
                return ResourceManager.GetString("CAP_SUMMARY", resourceCulture);
            }
        }
        
        internal static string CAP_SURVEYDATE {
            get {
                return ResourceManager.GetString("CAP_SURVEYDATE", resourceCulture);
            }
        }
        
        internal static string CAP_TARGETHT {
            get {
                return ResourceManager.GetString("CAP_TARGETHT", resourceCulture);
            }
        }
        
        internal static string CAP_TH {
            get {
                return ResourceManager.GetString("CAP_TH", resourceCulture);
            }
        }
        
        internal static string CAP_TOEHEIGHT {
            get {
                return ResourceManager.GetString("CAP_TOEHEIGHT", resourceCulture);
            }
        }
        
        internal static string CAP_UNITS {
            get {
                return ResourceManager.GetString("CAP_UNITS", resourceCulture);
            }
        }
        
        internal static string CAP_USEDRILLCOLLARSHOT {
            get {
                return ResourceManager.GetString("CAP_USEDRILLCOLLARSHOT", resourceCulture);
            }
        }
        
        internal static string CAP_WORKING {
            get {
                return ResourceManager.GetString("CAP_WORKING", resourceCulture);
            }
        }
        
        internal static string CAP_X {
            get {
                return ResourceManager.GetString("CAP_X", resourceCulture);
            }
        }
        
        internal static string CAP_XYMAP {
            get {
                return ResourceManager.GetString("CAP_XYMAP", resourceCulture);
            }
        }
        
        internal static string CAP_Y {
            get {
                return ResourceManager.GetString("CAP_Y", resourceCulture);
            }
        }
        
        internal static string CAP_Z {
            get {
                return ResourceManager.GetString("CAP_Z", resourceCulture);
            }
        }
        
        internal static string CAP_ZEROANGLEONREFERENCE {
            get {
                return ResourceManager.GetString("CAP_ZEROANGLEONREFERENCE", resourceCulture);
            }
        }
        
        internal static string ERR_DUPLICATEJOBNAME {
            get {
                return ResourceManager.GetString("ERR_DUPLICATEJOBNAME", resourceCulture);
            }
        }
        
        internal static string ERR_DUPLICATENAME {
            get {
                return ResourceManager.GetString("ERR_DUPLICATENAME", resourceCulture);
            }
        }
        
        internal static string ERR_INCORRECTUNITSSETTING {
            get {
                return ResourceManager.GetString("ERR_INCORRECTUNITSSETTING", resourceCulture);
            }
        }
        
        internal static string ERR_INVALIDJOBFILE {
            get {
                return ResourceManager.GetString("ERR_INVALIDJOBFILE", resourceCulture);
            }
        }
        
        internal static string ERR_INVALIDMAXDRILLANGLE {
            get {
                return ResourceManager.GetString("ERR_INVALIDMAXDRILLANGLE", resourceCulture);
            }
        }
        
        internal static string ERR_INVALIDREFERENCEAZIMUTH {
            get {
                return ResourceManager.GetString("ERR_INVALIDREFERENCEAZIMUTH", resourceCulture);
            }
        }
        
        internal static string ERR_INVALIDSTEMDEPTH {
            get {
                return ResourceManager.GetString("ERR_INVALIDSTEMDEPTH", resourceCulture);
            }
        }
        
        internal static string ERR_INVALIDTOEHEIGHT {
            get {
                return ResourceManager.GetString("ERR_INVALIDTOEHEIGHT", resourceCulture);
            }
        }
        
        internal static string ERR_MISSINGLINEMODE {
            get {
                return ResourceManager.GetString("ERR_MISSINGLINEMODE", resourceCulture);
            }
        }
        
        internal static string ERR_MUSTHAVETWOFACESHOTS {
            get {
                return ResourceManager.GetString("ERR_MUSTHAVETWOFACESHOTS", resourceCulture);
            }
        }
        
        internal static string ERR_NAMECHARACTERS {
            get {
                return ResourceManager.GetString("ERR_NAMECHARACTERS", resourceCulture);
            }
        }
        
        internal static string ERR_NOJOBS {
            get {
                return ResourceManager.GetString("ERR_NOJOBS", resourceCulture);
            }
        }
        
        internal static string ERR_NOORIGINCOORDINATES {
            get {
                return ResourceManager.GetString("ERR_NOORIGINCOORDINATES", resourceCulture);
            }
        }
        
        internal static string ERR_SHOTABOVECREST {
            get {
                return ResourceManager.GetString("ERR_SHOTABOVECREST", resourceCulture);
            }
        }
        
        internal static string ERR_SHOTBELOWTOE {
            get {
                return ResourceManager.GetString("ERR_SHOTBELOWTOE", resourceCulture);
            }
        }
        
        internal static string MNU_ACTUALTOE {
            get {
                return ResourceManager.GetString("MNU_ACTUALTOE", resourceCulture);
            }
        }
        
        internal static string MNU_BURDEN {
            get {
                return ResourceManager.GetString("MNU_BURDEN", resourceCulture);
            }
        }
        
        internal static string MNU_CALCULATE {
            get {
                return ResourceManager.GetString("MNU_CALCULATE", resourceCulture);
            }
        }
        
        internal static string MNU_COMMSETTINGS {
            get {
                return ResourceManager.GetString("MNU_COMMSETTINGS", resourceCulture);
            }
        }
        
        internal static string MNU_DELETEJOBS {
            get {
                return ResourceManager.GetString("MNU_DELETEJOBS", resourceCulture);
            }
        }
        
        internal static string MNU_DELETEREPORTS {
            get {
                return ResourceManager.GetString("MNU_DELETEREPORTS", resourceCulture);
            }
        }
        
        internal static string MNU_DRILLHOLE {
            get {
                return ResourceManager.GetString("MNU_DRILLHOLE", resourceCulture);
            }
        }
        
        internal static string MNU_DRILLHOLEFIXEDANGLE {
            get {
                return ResourceManager.GetString("MNU_DRILLHOLEFIXEDANGLE", resourceCulture);
            }
        }
        
        internal static string MNU_DRILLHOLES {
            get {
                return ResourceManager.GetString("MNU_DRILLHOLES", resourceCulture);
            }
        }
        
        internal static string MNU_ENTEROFFSET {
            get {
                return ResourceManager.GetString("MNU_ENTEROFFSET", resourceCulture);
            }
        }
        
        internal static string MNU_EXIT {
            get {
                return ResourceManager.GetString("MNU_EXIT", resourceCulture);
            }
        }
        
        internal static string MNU_JOBS {
            get {
                return ResourceManager.GetString("MNU_JOBS", resourceCulture);
            }
        }
        
        internal static string MNU_MENU {
            get {
                return ResourceManager.GetString("MNU_MENU", resourceCulture);
            }
        }
        
        internal static string MNU_NEWDRILLHOLE {
            get {
                return ResourceManager.GetString("MNU_NEWDRILLHOLE", resourceCulture);
            }
        }
        
        internal static string MNU_NEWPROFILE {
            get {
                return ResourceManager.GetString("MNU_NEWPROFILE", resourceCulture);
            }
        }
        
        internal static string MNU_OPTIONS {
            get {
                return ResourceManager.GetString("MNU_OPTIONS", resourceCulture);
            }
        }
        
        internal static string MNU_PRINTERSETUP {
            get {
                return ResourceManager.GetString("MNU_PRINTERSETUP", resourceCulture);
            }
        }
        
        internal static string MNU_PROFILES {
            get {
                return ResourceManager.GetString("MNU_PROFILES", resourceCulture);
            }
        }
        
        internal static string MNU_RESHOOTCREST {
            get {
                return ResourceManager.GetString("MNU_RESHOOTCREST", resourceCulture);
            }
        }
        
        internal static string MNU_RESHOOTFLOOR {
            get {
                return ResourceManager.GetString("MNU_RESHOOTFLOOR", resourceCulture);
            }
        }
        
        internal static string MNU_RESHOOTTOE {
            get {
                return ResourceManager.GetString("MNU_RESHOOTTOE", resourceCulture);
            }
        }
        
        internal static string MNU_SHOOTHOLE {
            get {
                return ResourceManager.GetString("MNU_SHOOTHOLE", resourceCulture);
            }
        }
        
        internal static string MNU_SHOTTABLE {
            get {
                return ResourceManager.GetString("MNU_SHOTTABLE", resourceCulture);
            }
        }
        
        internal static string MNU_SHOWPROFILE {
            get {
                return ResourceManager.GetString("MNU_SHOWPROFILE", resourceCulture);
            }
        }
        
        internal static string MNU_UTILITIES {
            get {
                return ResourceManager.GetString("MNU_UTILITIES", resourceCulture);
            }
        }
        
        internal static string MNU_VERSION {
            get {
                return ResourceManager.GetString("MNU_VERSION", resourceCulture);
            }
        }
        
        internal static string MNU_XYPLOT {
            get {
                return ResourceManager.GetString("MNU_XYPLOT", resourceCulture);
            }
        }
        
        internal static string OPT_ALLTYPES {
            get {
                return ResourceManager.GetString("OPT_ALLTYPES", resourceCulture);
            }
        }
        
        internal static string OPT_ANGLEENCODER {
            get {
                return ResourceManager.GetString("OPT_ANGLEENCODER", resourceCulture);
            }
        }
        
        internal static string OPT_BACKSHOT {
            get {
                return ResourceManager.GetString("OPT_BACKSHOT", resourceCulture);
            }
        }
        
        internal static string OPT_COMPASSMODULE {
            get {
                return ResourceManager.GetString("OPT_COMPASSMODULE", resourceCulture);
            }
        }
        
        internal static string OPT_DEGREES {
            get {
                return ResourceManager.GetString("OPT_DEGREES", resourceCulture);
            }
        }
        
        internal static string OPT_FEET {
            get {
                return ResourceManager.GetString("OPT_FEET", resourceCulture);
            }
        }
        
        internal static string OPT_FITALL {
            get {
                return ResourceManager.GetString("OPT_FITALL", resourceCulture);
            }
        }
        
        internal static string OPT_FORESHOT {
            get {
                return ResourceManager.GetString("OPT_FORESHOT", resourceCulture);
            }
        }
        
        internal static string OPT_GRADS {
            get {
                return ResourceManager.GetString("OPT_GRADS", resourceCulture);
            }
        }
        
        internal static string OPT_JOBREPORT {
            get {
                return ResourceManager.GetString("OPT_JOBREPORT", resourceCulture);
            }
        }
        
        internal static string OPT_JOBREPORTCSV {
            get {
                return ResourceManager.GetString("OPT_JOBREPORTCSV", resourceCulture);
            }
        }
        
        internal static string OPT_JOBREPORTTXT {
            get {
                return ResourceManager.GetString("OPT_JOBREPORTTXT", resourceCulture);
            }
        }
        
        internal static string OPT_LARGE {
            get {
                return ResourceManager.GetString("OPT_LARGE", resourceCulture);
            }
        }
        
        internal static string OPT_METERS {
            get {
                return ResourceManager.GetString("OPT_METERS", resourceCulture);
            }
        }
        
        internal static string OPT_NONE {
            get {
                return ResourceManager.GetString("OPT_NONE", resourceCulture);
            }
        }
        
        internal static string OPT_PRINTEDREPORT {
            get {
                return ResourceManager.GetString("OPT_PRINTEDREPORT", resourceCulture);
            }
        }
        
        internal static string OPT_PROFILELIST {
            get {
                return ResourceManager.GetString("OPT_PROFILELIST", resourceCulture);
            }
        }
        
        internal static string OPT_PROFILELISTCSV {
            get {
                return ResourceManager.GetString("OPT_PROFILELISTCSV", resourceCulture);
            }
        }
        
        internal static string OPT_PROFILELISTTXT {
            get {
                return ResourceManager.GetString("OPT_PROFILELISTTXT", resourceCulture);
            }
        }
        
        internal static string OPT_PROFILEPLOT {
            get {
                return ResourceManager.GetString("OPT_PROFILEPLOT", resourceCulture);
            }
        }
        
        internal static string OPT_PROFILESUMMARY {
            get {
                return ResourceManager.GetString("OPT_PROFILESUMMARY", resourceCulture);
            }
        }
        
        internal static string OPT_SMALL {
            get {
                return ResourceManager.GetString("OPT_SMALL", resourceCulture);
            }
        }
        
        internal static string OPT_SPREADSHEETREPORT {
            get {
                return ResourceManager.GetString("OPT_SPREADSHEETREPORT", resourceCulture);
            }
        }
        
        internal static string OPT_TEXTREPORT {
            get {
                return ResourceManager.GetString("OPT_TEXTREPORT", resourceCulture);
            }
        }
        
        internal static string QRY_ADDINTERPOLATEDPOINT {
            get {
                return ResourceManager.GetString("QRY_ADDINTERPOLATEDPOINT", resourceCulture);
            }
        }
        
        internal static string QRY_DELETEALLJOBS {
            get {
                return ResourceManager.GetString("QRY_DELETEALLJOBS", resourceCulture);
            }
        }
        
        internal static string QRY_DELETEALLREPORTS {
            get {
                return ResourceManager.GetString("QRY_DELETEALLREPORTS", resourceCulture);
            }
        }
        
        internal static string QRY_DELETEDRILLHOLE {
            get {
                return ResourceManager.GetString("QRY_DELETEDRILLHOLE", resourceCulture);
            }
        }
        
        internal static string QRY_DELETEJOB {
            get {
                return ResourceManager.GetString("QRY_DELETEJOB", resourceCulture);
            }
        }
        
        internal static string QRY_DELETEPROFILE {
            get {
                return ResourceManager.GetString("QRY_DELETEPROFILE", resourceCulture);
            }
        }
        
        internal static string QRY_DELETESHOT {
            get {
                return ResourceManager.GetString("QRY_DELETESHOT", resourceCulture);
            }
        }
        
        internal static string QRY_OVERWRITEFILE {
            get {
                return ResourceManager.GetString("QRY_OVERWRITEFILE", resourceCulture);
            }
        }
        
        internal static string QRY_PROFILEIH {
            get {
                return ResourceManager.GetString("QRY_PROFILEIH", resourceCulture);
            }
        }
        
        internal static string QRY_QUESTIONMARK {
            get {
                return ResourceManager.GetString("QRY_QUESTIONMARK", resourceCulture);
            }
        }
        
        internal static string QRY_RESHOOTPROFILE {
            get {
                return ResourceManager.GetString("QRY_RESHOOTPROFILE", resourceCulture);
            }
        }
        
        internal static string QRY_SAVEASFLOORSHOT {
            get {
                return ResourceManager.GetString("QRY_SAVEASFLOORSHOT", resourceCulture);
            }
        }
        
        internal static string TXT_ABOVE {
            get {
                return ResourceManager.GetString("TXT_ABOVE", resourceCulture);
            }
        }
        
        internal static string TXT_ANGLE {
            get {
                return ResourceManager.GetString("TXT_ANGLE", resourceCulture);
            }
        }
        
        internal static string TXT_AZ {
            get {
                return ResourceManager.GetString("TXT_AZ", resourceCulture);
            }
        }
        
        internal static string TXT_BELOW {
            get {
                return ResourceManager.GetString("TXT_BELOW", resourceCulture);
            }
        }
        
        internal static string TXT_BENCH {
            get {
                return ResourceManager.GetString("TXT_BENCH", resourceCulture);
            }
        }
        
        internal static string TXT_BENCHHEIGHT {
            get {
                return ResourceManager.GetString("TXT_BENCHHEIGHT", resourceCulture);
            }
        }
        
        internal static string TXT_BURDEN {
            get {
                return ResourceManager.GetString("TXT_BURDEN", resourceCulture);
            }
        }
        
        internal static string TXT_BURDENREPORT {
            get {
                return ResourceManager.GetString("TXT_BURDENREPORT", resourceCulture);
            }
        }
        
        internal static string TXT_BURDENVALUES {
            get {
                return ResourceManager.GetString("TXT_BURDENVALUES", resourceCulture);
            }
        }
        
        internal static string TXT_CALCULATEDSUBDRILL {
            get {
                return ResourceManager.GetString("TXT_CALCULATEDSUBDRILL", resourceCulture);
            }
        }
        
        internal static string TXT_CREST {
            get {
                return ResourceManager.GetString("TXT_CREST", resourceCulture);
            }
        }
        
        internal static string TXT_DATE {
            get {
                return ResourceManager.GetString("TXT_DATE", resourceCulture);
            }
        }
        
        internal static string TXT_DEPTH {
            get {
                return ResourceManager.GetString("TXT_DEPTH", resourceCulture);
            }
        }
        
        internal static string TXT_DEPTHINCREMENT {
            get {
                return ResourceManager.GetString("TXT_DEPTHINCREMENT", resourceCulture);
            }
        }
        
        internal static string TXT_DRILL {
            get {
                return ResourceManager.GetString("TXT_DRILL", resourceCulture);
            }
        }
        
        internal static string TXT_DRILLANGLE {
            get {
                return ResourceManager.GetString("TXT_DRILLANGLE", resourceCulture);
            }
        }
        
        internal static string TXT_DRILLHOLE {
            get {
                return ResourceManager.GetString("TXT_DRILLHOLE", resourceCulture);
            }
        }
        
        internal static string TXT_DRILLHOLES {
            get {
                return ResourceManager.GetString("TXT_DRILLHOLES", resourceCulture);
            }
        }
        
        internal static string TXT_DRILLOFFSET {
            get {
                return ResourceManager.GetString("TXT_DRILLOFFSET", resourceCulture);
            }
        }
        
        internal static string TXT_FACE {
            get {
                return ResourceManager.GetString("TXT_FACE", resourceCulture);
            }
        }
        
        internal static string TXT_FILESAVED {
            get {
                return ResourceManager.GetString("TXT_FILESAVED", resourceCulture);
            }
        }
        
        internal static string TXT_FLOOR {
            get {
                return ResourceManager.GetString("TXT_FLOOR", resourceCulture);
            }
        }
        
        internal static string TXT_HDFROMCREST {
            get {
                return ResourceManager.GetString("TXT_HDFROMCREST", resourceCulture);
            }
        }
        
        internal static string TXT_HEIGHT {
            get {
                return ResourceManager.GetString("TXT_HEIGHT", resourceCulture);
            }
        }
        
        internal static string TXT_HOLE {
            get {
                return ResourceManager.GetString("TXT_HOLE", resourceCulture);
            }
        }
        
        internal static string TXT_HOLECOLLAR {
            get {
                return ResourceManager.GetString("TXT_HOLECOLLAR", resourceCulture);
            }
        }
        
        internal static string TXT_HOLEDEPTH {
            get {
                return ResourceManager.GetString("TXT_HOLEDEPTH", resourceCulture);
            }
        }
        
        internal static string TXT_HOLES {
            get {
                return ResourceManager.GetString("TXT_HOLES", resourceCulture);
            }
        }
        
        internal static string TXT_IMPORTED {
            get {
                return ResourceManager.GetString("TXT_IMPORTED", resourceCulture);
            }
        }
        
        internal static string TXT_INC {
            get {
                return ResourceManager.GetString("TXT_INC", resourceCulture);
            }
        }
        
        internal static string TXT_JOB {
            get {
                return ResourceManager.GetString("TXT_JOB", resourceCulture);
            }
        }
        
        internal static string TXT_JOBREPORT {
            get {
                return ResourceManager.GetString("TXT_JOBREPORT", resourceCulture);
            }
        }
        
        internal static string TXT_LASERDATA {
            get {
                return ResourceManager.GetString("TXT_LASERDATA", resourceCulture);
            }
        }
        
        internal static string TXT_MAX {
            get {
                return ResourceManager.GetString("TXT_MAX", resourceCulture);
            }
        }
        
        internal static string TXT_MIN {
            get {
                return ResourceManager.GetString("TXT_MIN", resourceCulture);
            }
        }
        
        internal static string TXT_NOTE {
            get {
                return ResourceManager.GetString("TXT_NOTE", resourceCulture);
            }
        }
        
        internal static string TXT_NOTUSED {
            get {
                return ResourceManager.GetString("TXT_NOTUSED", resourceCulture);
            }
        }
        
        internal static string TXT_OFFSET {
            get {
                return ResourceManager.GetString("TXT_OFFSET", resourceCulture);
            }
        }
        
        internal static string TXT_ORIGIN {
            get {
                return ResourceManager.GetString("TXT_ORIGIN", resourceCulture);
            }
        }
        
        internal static string TXT_PAGE {
            get {
                return ResourceManager.GetString("TXT_PAGE", resourceCulture);
            }
        }
        
        internal static string TXT_PLOTREPORT {
            get {
                return ResourceManager.GetString("TXT_PLOTREPORT", resourceCulture);
            }
        }
        
        internal static string TXT_PROFILE {
            get {
                return ResourceManager.GetString("TXT_PROFILE", resourceCulture);
            }
        }
        
        internal static string TXT_PROFILEDESCRIPTION {
            get {
                return ResourceManager.GetString("TXT_PROFILEDESCRIPTION", resourceCulture);
            }
        }
        
        internal static string TXT_PROFILELIST {
            get {
                return ResourceManager.GetString("TXT_PROFILELIST", resourceCulture);
            }
        }
        
        internal static string TXT_PROFILES {
            get {
                return ResourceManager.GetString("TXT_PROFILES", resourceCulture);
            }
        }
        
        internal static string TXT_PROFILESUMMARY {
            get {
                return ResourceManager.GetString("TXT_PROFILESUMMARY", resourceCulture);
            }
        }
        
        internal static string TXT_SCANNINGCOMMPORTS {
            get {
                return ResourceManager.GetString("TXT_SCANNINGCOMMPORTS", resourceCulture);
            }
        }
        
        internal static string TXT_SD {
            get {
                return ResourceManager.GetString("TXT_SD", resourceCulture);
            }
        }
        
        internal static string TXT_SEAM {
            get {
                return ResourceManager.GetString("TXT_SEAM", resourceCulture);
            }
        }
        
        internal static string TXT_SHOT {
            get {
                return ResourceManager.GetString("TXT_SHOT", resourceCulture);
            }
        }
        
        internal static string TXT_STEM {
            get {
                return ResourceManager.GetString("TXT_STEM", resourceCulture);
            }
        }
        
        internal static string TXT_STEMDEPTH {
            get {
                return ResourceManager.GetString("TXT_STEMDEPTH", resourceCulture);
            }
        }
        
        internal static string TXT_STEMDEPTHabbr {
            get {
                return ResourceManager.GetString("TXT_STEMDEPTHabbr", resourceCulture);
            }
        }
        
        internal static string TXT_SUB {
            get {
                return ResourceManager.GetString("TXT_SUB", resourceCulture);
            }
        }
        
        internal static string TXT_SUBDRILL {
            get {
                return ResourceManager.GetString("TXT_SUBDRILL", resourceCulture);
            }
        }
        
        internal static string TXT_TH {
            get {
                return ResourceManager.GetString("TXT_TH", resourceCulture);
            }
        }
        
        internal static string TXT_TOE {
            get {
                return ResourceManager.GetString("TXT_TOE", resourceCulture);
            }
        }
        
        internal static string TXT_TOEHEIGHT {
            get {
                return ResourceManager.GetString("TXT_TOEHEIGHT", resourceCulture);
            }
        }
        
        internal static string TXT_TOTALHOLEDEPTH {
            get {
                return ResourceManager.GetString("TXT_TOTALHOLEDEPTH", resourceCulture);
            }
        }
        
        internal static string TXT_UNDEF {
            get {
                return ResourceManager.GetString("TXT_UNDEF", resourceCulture);
            }
        }
        
        internal static string TXT_UNITS {
            get {
                return ResourceManager.GetString("TXT_UNITS", resourceCulture);
            }
        }
        
        internal static string TXT_VERSION {
            get {
                return ResourceManager.GetString("TXT_VERSION", resourceCulture);
            }
        }
    }
}
