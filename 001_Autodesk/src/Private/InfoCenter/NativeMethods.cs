namespace Autodesk.Private.InfoCenter
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Text;

    /// <summary>
    /// Contains platform invocation calls to the ISYS search engine DLL
    /// </summary>
    internal class NativeMethods
    {
        #region  Enums and Constants as imported from ISYS SDK

        /// <summary>
        /// internal name of DLLl file
        /// </summary>
        public const string ISYSModuleName = "ISYS8.DLL";

        /// <summary>
        /// IDB Function = Create
        /// </summary>
        internal const string ISYS_IDB_Create = "CREATE";

        /// <summary>
        /// IDB Function = Regardless
        /// </summary>
        internal const string ISYS_IDB_Regardless = "REGARDLESS";

        /// <summary>
        /// IDB Function = No Update
        /// </summary>
        internal const string ISYS_IDB_NoUpdate = "NOUPDATE";

        /// <summary>
        /// IDB Function = Update
        /// </summary>
        internal const string ISYS_IDB_Update = "UPDATE";

        /// <summary>
        /// IDB Function = Presort
        /// </summary>
        internal const string ISYS_IDB_Presort = "PRESORT";

        /// <summary>
        /// IDB Function = Rebuild
        /// </summary>
        internal const string ISYS_IDB_Rebuild = "REBUILD";

        /// <summary>
        /// IDB Function = Reindex
        /// </summary>
        internal const string ISYS_IDB_Reindex = "REINDEX";

        /// <summary>
        /// IDB Function = Preview
        /// </summary>
        internal const string ISYS_IDB_Preview = "PREVIEW";

        /// <summary>
        /// IDB Function = Detail
        /// </summary>
        internal const string ISYS_IDB_Detail = "DETAIL";

        /// <summary>
        /// IDB Function = Statistics
        /// </summary>
        internal const string ISYS_IDB_Statistics = "STATISTICS";

        /// <summary>
        /// IDB Function = Frequency Report
        /// </summary>
        internal const string ISYS_IDB_Freq = "FREQ";

        /// <summary>
        /// IDB Function = List
        /// </summary>
        internal const string ISYS_IDB_List = "LIST";

        /// <summary>
        /// IDB Function = Alpha
        /// </summary>
        internal const string ISYS_IDB_Alpha = "ALPHA";

        /// <summary>
        /// IDB Function = Reverse
        /// </summary>
        internal const string ISYS_IDB_Reverse = "REVERSE";

        /// <summary>
        /// IDB Function = Common
        /// </summary>
        internal const string ISYS_IDB_Common = "COMMON";

        /// <summary>
        /// IDB Function  = Memory
        /// </summary>
        internal const string ISYS_IDB_Memory = "MEMORY";

        /// <summary>
        /// IDB Function = Version
        /// </summary>
        internal const string ISYS_IDB_Version = "VERSION";

        /// <summary>
        /// IDB Function = Users
        /// </summary>
        internal const string ISYS_IDB_Users = "USERS";

        /// <summary>
        /// IDB Function = Support
        /// </summary>
        internal const string ISYS_IDB_Support = "SUPPORT";

        /// <summary>
        /// IDB Function = Check
        /// </summary>
        internal const string ISYS_IDB_Check = "CHECK";

        /// <summary>
        /// IDB Function = Dump
        /// </summary>
        internal const string ISYS_IDB_Dump = "DUMP";

        /// <summary>
        /// IDB Function = Close
        /// </summary>
        internal const string ISYS_IDB_Close = "CLOSE";

        /// <summary>
        /// IDB Function = Block
        /// </summary>
        internal const string ISYS_IDB_Block = "BLOCK";

        /// <summary>
        /// IDB Function = Error
        /// </summary>
        internal const string ISYS_IDB_Error = "ERROR";

        /// <summary>
        /// IDB Function = Headers
        /// </summary>
        internal const string ISYS_IDB_Headers = "HEADERS";

        /// <summary>
        /// IDB Function = Status
        /// </summary>
        internal const string ISYS_IDB_Status = "STATUS";

        /// <summary>
        /// IDB Function = Stats
        /// </summary>
        internal const string ISYS_IDB_Stats = "STATS";

        /// <summary>
        /// IDB Function = Formats
        /// </summary>
        internal const string ISYS_IDB_Formats = "FORMATS";

        /// <summary>
        /// IDB Function = Options
        /// </summary>
        internal const string ISYS_IDB_Options = "OPTIONS";

        /// <summary>
        /// IDB Function = TagStats
        /// </summary>
        internal const string ISYS_IDB_Tagstats = "TAGSTATS";

        /// <summary>
        /// IDB Function = Optimize
        /// </summary>
        internal const string ISYS_IDB_Optimize = "OPTIMIZE";

        /// <summary>
        /// IDB Function = Add
        /// </summary>
        internal const string ISYS_IDB_Add = "ADD";

        /// <summary>
        /// IDB Function = Top
        /// </summary>
        internal const string ISYS_IDB_Top = "TOP";

        /// <summary>
        /// IDB Function = Recategorize
        /// </summary>
        internal const string ISYS_IDB_Recategorize = "RECATEGORIZE";

        /// <summary>
        /// IDB Function = ProcessDeletion Cache
        /// </summary>
        internal const string ISYS_IDB_ProcessCachedDeletes = "PROCESSCACHEDDELETES";

        /// <summary>
        /// IDB Function = RefreshSecurityCache
        /// </summary>
        internal const string ISYS_IDB_RefreshSecurityCache = "REFRESHSECURITY";

        /// <summary>
        /// callback message  = Stream M
        /// </summary>
        internal const char ISYS_MSG_Stream = 'M';

        /// <summary>
        /// callback message = Titles S
        /// </summary>
        internal const char ISYS_MSG_Titles = 'S';

        /// <summary>
        /// callback message = Rewrite R
        /// </summary>
        internal const char ISYS_MSG_Rewrite = 'R';

        /// <summary>
        /// callback message = Beginscan A
        /// </summary>
        internal const char ISYS_MSG_Beginscan = 'A';

        /// <summary>
        /// callback message = Scanprogress B
        /// </summary>
        internal const char ISYS_MSG_Scanprogress = 'B';

        /// <summary>
        /// callback message = Deindexing C
        /// </summary>
        internal const char ISYS_MSG_Deindexing = 'C';

        /// <summary>
        /// callback message = Deleting D
        /// </summary>
        internal const char ISYS_MSG_Deleting = 'D';

        /// <summary>
        /// callback message = Reading E
        /// </summary>
        internal const char ISYS_MSG_Reading = 'E';

        /// <summary>
        /// callback message = Readprogress1 F
        /// </summary>
        internal const char ISYS_MSG_Readprogress1 = 'F';

        /// <summary>
        /// callback message = Readprogress2 H
        /// </summary>
        internal const char ISYS_MSG_Readprogress2 = 'H';

        /// <summary>
        /// callback message = updating G
        /// </summary>
        internal const char ISYS_MSG_Updating = 'G';

        /// <summary>
        /// callback message = Progress_Dirs 1
        /// </summary>
        internal const int ISYS_MSG_Progress_Dirs = 1;

        /// <summary>
        /// callback message = Progress_Files 2
        /// </summary>
        internal const int ISYS_MSG_Progress_Files = 2;

        /// <summary>
        /// callback message = Progress_Rulefiles 3
        /// </summary>
        internal const int ISYS_MSG_Progress_Rulefiles = 3;

        /// <summary>
        /// callback message = Progress_Index  4
        /// </summary>
        internal const int ISYS_MSG_Progress_Index = 4;

        /// <summary>
        /// callback message = Progress_Deindex 5
        /// </summary>
        internal const int ISYS_MSG_Progress_Deindex = 5;

        /// <summary>
        /// callback message = Progress_Reindex 6
        /// </summary>
        internal const int ISYS_MSG_Progress_Reindex = 6;

        /// <summary>
        /// Open Access = 0 open in read-only mode
        /// </summary>
        internal const int ISYS_OpenReadOnly = 0;

        /// <summary>
        /// Open Access = 1 Open file for both read and write
        /// </summary>
        internal const int ISYS_OpenReadWrite = 1;

        /// <summary>
        /// Query flag = 0 normal find, no related processing
        /// </summary>
        internal const int ISYS_Query_None = 0;

        /// <summary>
        /// Query flag = 1 synonym processing
        /// </summary>
        internal const int ISYS_Query_Synonym = 1;

        /// <summary>
        /// Query flag = 2 conflation processing
        /// </summary>
        internal const int ISYS_Query_Conflate = 2;

        /// <summary>
        /// Query flag = 8  thesaurus processing
        /// </summary>
        internal const int ISYS_Query_Thesausus = 8;

        /// <summary>
        /// Query flag = 16 internet syntax query processing
        /// </summary>
        internal const int ISYS_Query_Internet_Syntax = 16;

        /// <summary>
        /// SCT method = 4 and operator
        /// </summary>
        internal const int ISYS_SCTFind_And = 4;

        /// <summary>
        /// SCT method = 0 weighted and (like AND NOT)
        /// </summary>
        internal const int ISYS_SCTFind_ButNot = 0;

        /// <summary>
        /// Metadata scope All
        /// </summary>
        internal const int ISYS_MetaScope_All = 0;

        /// <summary>
        /// Metadata scope = MetaScope Only
        /// </summary>
        internal const int ISYS_MetaScope_Meta_Only = 1;

        /// <summary>
        /// Metadata scope = Body Only
        /// </summary>
        internal const int ISYS_MetaScope_Body_Only = 2;

        /// <summary>
        /// Sequence = Default 1
        /// </summary>
        internal const short ISYS_Sort_Default = 1;

        /// <summary>
        /// Sequence = Num Hits 2
        /// </summary>
        internal const short ISYS_Sort_NumHits = 2;

        /// <summary>
        /// Sequence = Doc Size 3
        /// </summary>
        internal const short ISYS_Sort_DocSize = 3;

        /// <summary>
        /// Sequence = File Path 4
        /// </summary>
        internal const short ISYS_Sort_FilePath = 4;

        /// <summary>
        /// Sequence = File Type 5
        /// </summary>
        internal const short ISYS_Sort_FileType = 5;

        /// <summary>
        /// Sequence =File Naem 6
        /// </summary>
        internal const short ISYS_Sort_FileName = 6;

        /// <summary>
        /// Sequence = Date Time 7
        /// </summary>
        internal const short ISYS_Sort_DateTime = 7;

        /// <summary>
        /// Sequence = Relevance 8
        /// </summary>
        internal const short ISYS_Sort_Relevance = 8;

        /// <summary>
        /// Sequence = Doc Date 9
        /// </summary>
        internal const short ISYS_Sort_DocDate = 9;

        /// <summary>
        /// Sequence = Bytes 10
        /// </summary>
        internal const short ISYS_Sort_Bytes = 10;

        /// <summary>
        /// Sequence = Indexed 11
        /// </summary>
        internal const short ISYS_Sort_Indexed = 11;

        /// <summary>
        /// Sequence = Title 12
        /// </summary>
        internal const short ISYS_Sort_Title = 12;

        /// <summary>
        /// Sequence = UnphrasedHits 13
        /// </summary>
        internal const short ISYS_Sort_UnPhrasedHits = 13;

        /// <summary>
        /// Sequence = Format 14
        /// </summary>
        internal const short ISYS_Sort_Format = 14;

        /// <summary>
        /// Sequence = Sort Metadata 15
        /// </summary>
        internal const short ISYS_Sort_Metadata = 15;

        /// <summary>
        /// Sequence = Sort Precedence 16
        /// </summary>
        internal const short ISYS_Sort_Precedence = 16;

        /// <summary>
        /// Sequence = Reverse -1
        /// </summary>
        internal const short ISYS_Sort_Reverse = -1;

        /// <summary>
        /// Sequence = Sort Within Index 32
        /// </summary>
        internal const short ISYS_Sort_Within_Index = 32;

        /// <summary>
        /// Sequence = Sort WIthin Category Name 64
        /// </summary>
        internal const short ISYS_Sort_Within_Category_Name = 64;

        /// <summary>
        /// Sequence = Sort Within Category Freq 128
        /// </summary>
        internal const short ISYS_Sort_Within_Category_Freq = 128;

        /// <summary>
        /// Sequence = Sort Within Category Relevance 192
        /// </summary>
        internal const short ISYS_Sort_Within_Category_Relevance = 192;

        /// <summary>
        /// Open Action = OK
        /// </summary>
        internal const int ISYS_Open_OK = 0;

        /// <summary>
        /// Open Action = Failed
        /// </summary>
        internal const int ISYS_Open_Failed = -1;

        /// <summary>
        /// Open Action = Changed
        /// </summary>
        internal const int ISYS_Open_Changed = -2;

        /// <summary>
        /// Open Action = No Rights
        /// </summary>
        internal const int ISYS_Open_NoRights = -3;

        /// <summary>
        /// Open Action = no Reader 
        /// </summary>
        internal const int ISYS_Open_NoReader = -4;

        /// <summary>
        /// Open Action = Password
        /// </summary>
        internal const int ISYS_Open_Password = -5;

        /// <summary>
        /// Character type = Softspace
        /// </summary>
        internal const int ISYS_Char_SoftSpace = 1;

        /// <summary>
        /// Character type = Normal text
        /// </summary>
        internal const int ISYS_Char_Normal = 2;

        /// <summary>
        /// Character type = Bold Text
        /// </summary>
        internal const int ISYS_Char_Bold = 3;

        /// <summary>
        /// Character type = Italic text
        /// </summary>
        internal const int ISYS_Char_Italic = 4;

        /// <summary>
        /// Character type = Underlined text
        /// </summary>
        internal const int ISYS_Char_Underline = 5;

        /// <summary>
        /// Character type = hit
        /// </summary>
        internal const int ISYS_Char_Hit = 6;

        /// <summary>
        /// Character type = not indexed
        /// </summary>
        internal const int ISYS_Char_NoIndexing = 7;

        /// <summary>
        /// Character type = Aned of a paragraph (Use for description text when line is blank)
        /// </summary>
        internal const int ISYS_Char_Paragraph = 16;

        /// <summary>
        /// Filter DeltaPos = Next 240
        /// </summary>
        internal const int ISYS_Filter_Next = 240;

        /// <summary>
        /// Filter DeltaPos = This 255
        /// </summary>
        internal const int ISYS_Filter_This = 255;

        /// <summary>
        /// Filter DeltaDate = Doesn't matter
        /// </summary>
        internal const int ISYS_Filter_DontCareDate = 0;

        /// <summary>
        /// Filter Filename = Doesnt matter
        /// </summary>
        internal const string ISYS_Filter_DontCareName = "";

        /// <summary>
        /// Wildcard search type = search for word stems
        /// </summary>
        internal const int ISYS_Wsearch_Stem = 0;

        /// <summary>
        /// Wildcard search type = sound like
        /// </summary>
        internal const int ISYS_Wsearch_Sound = 1;

        /// <summary>
        /// Save and Load constants, used as an identifier  = Load L
        /// </summary>
        internal const char ISYS_Load = 'L';

        /// <summary>
        /// Save and Load constants, used as an identifier  = Save S
        /// </summary>
        internal const char ISYS_Save = 'S';

        /// <summary>
        /// Anno functions = Display
        /// </summary>
        internal const int ISYS_Anno_Display = 1;

        /// <summary>
        /// Anno functions = Edit
        /// </summary>
        internal const int ISYS_Anno_Edit = 2;

        /// <summary>
        /// Anno functions = Delete
        /// </summary>
        internal const int ISYS_Anno_Delete = 0;

        /// <summary>
        /// Operator = AND
        /// </summary>
        internal const string ISYS_Oper_And = "AND";

        /// <summary>
        /// Operator = OR
        /// </summary>
        internal const string ISYS_Oper_Or = "OR";

        /// <summary>
        /// Operator = NOT
        /// </summary>
        internal const string ISYS_Oper_Not = "NOT";

        /// <summary>
        /// Operator = XOR
        /// </summary>
        internal const string ISYS_Oper_Xor = "XOR";

        /// <summary>
        /// Operator = EXCEPT
        /// </summary>
        internal const string ISYS_Oper_Except = "EXCEPT";

        /// <summary>
        /// Operator = BUTNOT
        /// </summary>
        internal const string ISYS_Oper_ButNot = "BUTNOT";

        /// <summary>
        /// Operator = LABEL
        /// </summary>
        internal const string ISYS_Oper_Label = "LABEL";

        /// <summary>
        /// Operator = IN
        /// </summary>
        internal const string ISYS_Oper_In = "IN";

        /// <summary>
        /// Operator = ESPIN
        /// </summary>
        internal const string ISYS_Oper_ESPIn = "ESPIN";

        /// <summary>
        /// Operator = ..
        /// </summary>
        internal const string ISYS_Oper_Nearfollow = "..";

        /// <summary>
        /// Operator = ...
        /// </summary>
        internal const string ISYS_Oper_Farfollow = "...";

        /// <summary>
        /// IDB function = Write to CFG 1
        /// </summary>
        internal const int ISYS_CFG_Write = 1;

        /// <summary>
        /// IDB function = Read from CFG -1
        /// </summary>
        internal const int ISYS_CFG_Read = -1;

        /// <summary>
        /// Rule Action = Delete 0
        /// </summary>
        internal const int ISYS_Rule_Delete = 0;

        /// <summary>
        /// Rule Flags = THIS 0
        /// </summary>
        internal const int ISYS_Rule_ThisArea = 0;

        /// <summary>
        /// Rule Flags = Next -1
        /// </summary>
        internal const int ISYS_Rule_NextArea = -1;

        /// <summary>
        /// call tracing = Off 0
        /// </summary>
        internal const int ISYS_Call_Tracing_Off = 0;

        /// <summary>
        /// call tracing  = IDL ONly 1
        /// </summary>
        internal const int ISYS_Call_Tracing_IDE_Only = 1;

        /// <summary>
        /// call tracing = ON 2
        /// </summary>
        internal const int ISYS_Call_Tracing_On = 2;

        /// <summary>
        /// call tracing = To Screen 0
        /// </summary>
        internal const int ISYS_Call_Tracing_To_Screen = 0;

        /// <summary>
        /// call tracing = To Callback 1
        /// </summary>
        internal const int ISYS_Call_Tracing_To_Callback = 1;

        /// <summary>
        /// call racing = to Disk 2
        /// </summary>
        internal const int ISYS_Call_Tracing_To_Disk = 2;

        /// <summary>
        /// Concording Authorization = Unknown, Not Authorized -1
        /// </summary>
        internal const int ISYS_Auth_Unknown = -1;

        /// <summary>
        /// Concording Authorization = Ok 0
        /// </summary>
        internal const int ISYS_Auth_OK = 0;

        /// <summary>
        /// Concording Authorization = File not found by engine 1
        /// </summary>
        internal const int ISYS_Auth_NotFound = 1;

        /// <summary>
        /// Concording Authorization = No Rights on dropped De-concording File 2
        /// </summary>
        internal const int ISYS_Auth_NoRights = 2;
        #endregion

        #region  DLL Method Members as imported from ISYS SDK

        /// <summary>
        /// Instance = Init Instance, call first before any other call
        /// </summary>
        /// <param name="hWnd">Handle to parent window</param>
        /// <param name="AppDir">Full patha nd filename of application dircetory</param>
        /// <param name="isb">returned structure with instance status</param>
        /// <param name="instanceHandle">instance handle</param>
        /// <param name="error">returned structure with error status and message</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Init_Instance(IntPtr hWnd, string AppDir, ref InstanceStatusBlock isb, ref short instanceHandle, ref ErrorControlBlock error);

        /// <summary>
        /// Instance = Setup character encoding of the engine to allow it deal with language specific and encoded or double byte strings
        /// </summary>
        /// <param name="encoding">encoded string constant</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Set_API_Charset(int encoding, ref ErrorControlBlock error);

        /// <summary>
        /// Database = Open a database
        /// </summary>
        /// <param name="path">Database directory and name path</param>
        /// <param name="flags">The access flag</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Open_Database(string path, short flags, ref ErrorControlBlock error);

        /// <summary>
        /// Database = close a database
        /// </summary>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Close_Database(ref ErrorControlBlock error);

        /// <summary>
        /// Database = Get current opened database path
        /// </summary>
        /// <param name="dir">database directory</param>
        /// <param name="Result">stringbuilder to receive the path</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Get_Database_Name(string dir, StringBuilder Result, ref ErrorControlBlock error);

        /// <summary>
        /// Performs a query on the open database
        /// </summary>
        /// <param name="Query">search query string</param>
        /// <param name="flags">is the query to perform related processing on query words</param>
        /// <param name="hwnd">Window for call pack message (optional - related processing)</param>
        /// <param name="qrb">pointer where results are stored</param>
        /// <param name="error">error structure</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Perform_Find(byte[] Query, short flags, IntPtr hwnd, ref QueryResultBlock qrb, ref ErrorControlBlock error);

        /// <summary>
        /// Performs query using only english (non boolean) query format
        /// </summary>
        /// <param name="Query">search query string</param>
        /// <param name="hwnd">Window for call pack message </param>
        /// <param name="qrb">pointer where results are stored</param>
        /// <param name="error">error structure</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Perform_English_Find(string Query, IntPtr hwnd, ref QueryResultBlock qrb, ref ErrorControlBlock error);

        /// <summary>
        /// Sort documents
        /// </summary>
        /// <param name="Sequence">sort sequence</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Sort_Documents(short Sequence, ref ErrorControlBlock error);

        /// <summary>
        /// Document = get document record
        /// </summary>
        /// <param name="docNo">Document number in database</param>
        /// <param name="dcb">A pointer to the structure where the record is returned</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Get_Document_Record(int docNo, ref DocumentControlBlock dcb, ref ErrorControlBlock error);

        /// <summary>
        /// Document = open a previously indexed document
        /// </summary>
        /// <param name="docNo">Document number in the current retrieval list</param>
        /// <param name="evenIfChanged">i can be search after it has changed</param>
        /// <param name="numLines">No of lines in the docuent returned</param>
        /// <param name="docType">document type</param>
        /// <param name="physFileName">phusical filename of document</param>
        /// <param name="error">structure with return state/message on error</param>
        /// <returns>document handle</returns>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern short Open_Document(int docNo, short evenIfChanged, ref int numLines, ref short docType, StringBuilder physFileName, ref ErrorControlBlock error);

        /// <summary>
        /// Document  = Get the first line with a hit
        /// </summary>
        /// <param name="hDoc">document handle</param>
        /// <param name="lineNum">line to start from</param>
        /// <param name="error">structure with return state/message on error</param>
        /// <returns>returns the first line with a hit on or after the specified line</returns>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern int Get_Line_With_Hit_After(int hDoc, int lineNum, ref ErrorControlBlock error);

        /// <summary>
        /// Document = get document line
        /// </summary>
        /// <param name="hDoc">document handle</param>
        /// <param name="lineNum">line to get</param>
        /// <param name="lineText">
        /// byte array to receive the characters in the line It cannot exceed 65,535 characters.
        /// The last element of the source receives a terminating null character after the last character
        /// - only the terminator is counted in the count bytes with a following char
        /// that is not defined in the enumeration.
        /// </param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Get_Document_Line(int hDoc, int lineNum, byte[] lineText, ref ErrorControlBlock error);

        /// <summary>
        /// Document = close document
        /// </summary>
        /// <param name="hDoc">document handle</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Close_Document(int hDoc, ref ErrorControlBlock error);

        /// <summary>
        /// Instance = close database and clean up instance
        /// </summary>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Close_Instance(ref ErrorControlBlock error);

        /// <summary>
        /// Data base Operation = Sets maxium document retrieval limit
        /// </summary>
        /// <param name="val">limit number</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Set_Maximum_Found_Documents(int val, ref ErrorControlBlock error);

        /// <summary>
        /// Document  = Gets Base directory from the document record
        /// </summary>
        /// <param name="L">document record</param>
        /// <param name="db">structure containg returned full base diecotry</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Get_Base_Dir_For_Document_Record(int L, StringBuilder db, ref ErrorControlBlock error);

        /// <summary>
        /// Document = Converts a filename to its long version
        /// </summary>
        /// <param name="sfn"> filename to search</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Convert_Sfn_To_Lfn(StringBuilder sfn, ref ErrorControlBlock error);

        /// <summary>
        /// Data = Formats a ordinal number to name
        /// </summary>
        /// <param name="number">number to convert</param>
        /// <param name="ans">structure containing converted ordinal</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void FormatOrdinalToName(int number, StringBuilder ans, ref ErrorControlBlock error);

        /// <summary>
        /// Sort = Set number of documents for extended sort
        /// </summary>
        /// <param name="sequence">sorting sequence</param>
        /// <param name="hh">sorting number of doc</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Sort_Documents_Ex(IntPtr sequence, IntPtr hh, ref ErrorControlBlock error);

        /// <summary>
        /// Debug = Allows a application to enable engine caklltracing for API functions
        /// </summary>
        /// <param name="when">when to trace</param>
        /// <param name="where">where to trace</param>
        /// <param name="logFileOrCallbackFn">string containing the file to log to</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Set_Engine_Call_Tracing(IntPtr when, IntPtr where, StringBuilder logFileOrCallbackFn);

        /// <summary>
        /// Indexing = Sets number of phyysical proceses to use while indexing
        /// </summary>
        /// <param name="number">number of processes</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Set_Num_Indexing_Processes(IntPtr number, ref ErrorControlBlock error);

        /// <summary>
        /// Indexing = Sets rule processing time it may spend on a file - default 6
        /// </summary>
        /// <param name="curfewNumber">Seconds</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Set_Rlist_Curfew(IntPtr curfewNumber, ref ErrorControlBlock error);

        /// <summary>
        /// Instance = Switches instance
        /// </summary>
        /// <param name="handle">instance handle to use</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Switch_Instance(short handle, ref ErrorControlBlock error);

        /// <summary>
        /// Instance = Interrupt the currently running instance function
        /// </summary>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Interrupt_Processing(ref ErrorControlBlock error);

        /// <summary>
        /// Multiple = Database, Indexing, and Instance Administrative Commands
        /// </summary>
        /// <param name="command">stirng containing command</param>
        /// <param name="error">error structure</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void IDB_Function(string command, ref ErrorControlBlock error);

        /// <summary>
        /// Search  = Sets Document Filter
        /// </summary>
        /// <param name="access">access type</param>
        /// <param name="filterBlock">structure with filter criteria</param>
        /// <param name="results">target for found docs</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void FileName_Filter(int access, ref FilterBlock filterBlock, ref QueryResultBlock results, ref ErrorControlBlock error);

        /// <summary>
        /// Query = Gets the position and length of the word in the specified item
        /// </summary>
        /// <param name="query">query</param>
        /// <param name="entryNumber">entry number</param>
        /// <param name="startWordOffset">startign character offset</param>
        /// <param name="wordLength">word length</param>
        /// <param name="suggestions">suggestions</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CharSet = CharSet.Ansi)]
        internal static extern void Get_Query_Spelling_Suggestion(string query, int entryNumber, ref IntPtr startWordOffset, ref IntPtr wordLength, [MarshalAs(UnmanagedType.LPStr)] StringBuilder suggestions, ref ErrorControlBlock error);

        /// <summary>
        /// Data = Sets document relevance boost for metadata
        /// </summary>
        /// <param name="Amount">document number</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Set_Metadata_Relevance_Boost(int Amount, ref ErrorControlBlock error);

        /// <summary>
        /// Concording = Starts a concording run
        /// </summary>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Start_Concording_Run(ref ErrorControlBlock error);

        /// <summary>
        /// close a running concording run and save the log file
        /// </summary>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Close_Concording_Run(ref ErrorControlBlock error);

        /// <summary>
        /// Concording = Starts a concording run and log on the file
        /// </summary>
        /// <param name="fileName">file to log</param>
        /// <param name="timestamp">timestamp</param>
        /// <param name="fileSize">byte size</param>
        /// <param name="formatCode">format code</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Concord_From_File(string fileName, int timestamp, int fileSize, int formatCode, ref ErrorControlBlock error);

        /// <summary>
        /// Database = Search for a specific file
        /// </summary>
        /// <param name="fileName">file to search for</param>
        /// <param name="error">structure with return state/message on error</param>
        /// <returns>returns document number, zero if not found</returns>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern int Lookup_Document_By_Name(string fileName, ref ErrorControlBlock error);

        /// <summary>
        /// Data = Figures out what a file's Format ID should be
        /// </summary>
        /// <param name="fileName">file to test</param>
        /// <param name="error">structure with return state/message on error</param>
        /// <returns>returns format id</returns>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern int Auto_Determine_File_Format(string fileName, ref ErrorControlBlock error);

        /// <summary>
        /// Concording = DE Concord on a file
        /// </summary>
        /// <param name="fileName">file to deconcord</param>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern bool DeConcord_From_File(string fileName, ref ErrorControlBlock error);

        /// <summary>
        /// Concording = Complete a DE Concording Run
        /// </summary>
        /// <param name="error">structure with return state/message on error</param>
        [DllImport(NativeMethods.ISYSModuleName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        internal static extern void Complete_DeConcording(ref ErrorControlBlock error);

        #endregion
    }
}
