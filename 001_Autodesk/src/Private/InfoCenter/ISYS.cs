/*
 * Declares P/Invoke entry points into the native ISYS8.DLL, plus constants to pass to them. The
 * class holds no state and no method bodies, so every call goes straight to the native library,
 * with strings marshalled as ANSI. Every function except Set_Engine_Call_Tracing takes an
 * Error_Control_Block by reference, so whatever the callee writes into it reaches the caller's
 * variable. Close_Database and Sort_Documents carry no database or result handle, so which
 * database and result set they act on is kept inside the native library between calls.
 * ISYSModuleName repeats the module name, but each DllImport uses its own literal, so editing that
 * constant retargets no import.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Autodesk.Private.InfoCenter
{
    /// <summary>
    /// Wrapper class for connection to ISYS search engine.
    /// </summary>
    public class ISYS
    {
        /// <summary>
        /// isb, instance_handle and err are passed by reference, so the callee fills them in place.
        /// The Int16 written to instance_handle has the same type as the handle parameter of
        /// Switch_Instance.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Init_Instance", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Init_Instance(System.IntPtr hwnd, string AppDir, ref Instance_Status_Block isb, ref Int16 instance_handle, ref Error_Control_Block err);

        [DllImport("ISYS8.DLL", EntryPoint = "Set_API_Charset", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Set_API_Charset(int encoding, ref Error_Control_Block err);

        /// <summary>
        /// flags is Int16, while ISYS_OpenReadOnly and ISYS_OpenReadWrite are int constants.
        /// Passing the constant itself converts implicitly because its value fits, but an int
        /// variable holding it needs an explicit cast.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Open_Database", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Open_Database(String Path, Int16 flags, ref Error_Control_Block err);

        /// <summary>
        /// No path or handle is passed, so the database this closes is whichever one the native
        /// side currently has open.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Close_Database", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Close_Database(ref Error_Control_Block err);

        /// <summary>
        /// Result is marshalled as a native buffer sized from the StringBuilder's Capacity, and the
        /// text is copied back into it on return. Give it enough capacity before the call, because
        /// the signature passes no buffer length.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Get_Database_Name", CharSet = CharSet.Ansi)]
        public static extern void Get_Database_Name(string dir, StringBuilder Result, ref Error_Control_Block ECB);

        /// <summary>
        /// Query is a byte array, so it is pinned and passed as a pointer with no text conversion.
        /// The caller decides its encoding and termination. Perform_English_Find takes a string and
        /// converts it to ANSI instead.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Perform_Find", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Perform_Find(byte[] Query, Int16 flags, IntPtr hwnd, ref Query_Result_Block qrb, ref Error_Control_Block ecb);

        [DllImport("ISYS8.DLL", EntryPoint = "Perform_English_Find", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Perform_English_Find(string Query, System.IntPtr hwnd, ref Query_Result_Block qrb, ref Error_Control_Block ecb);

        [DllImport("ISYS8.DLL", EntryPoint = "Sort_Documents", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Sort_Documents(Int16 Sequence, ref Error_Control_Block ecb);

        /// <summary>
        /// dcb is passed by reference and filled by the callee. DocNo is Int32, the same type that
        /// Lookup_Document_By_Name returns.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Get_Document_Record", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Get_Document_Record(Int32 DocNo, ref Document_Control_Block dcb, ref Error_Control_Block ecb);

        /// <summary>
        /// Phys_File_Name follows the same StringBuilder capacity rule as Get_Database_Name.
        /// num_lines and doctype come back through their ref parameters, separately from the Int16
        /// return value.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Open_Document", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern Int16 Open_Document(Int32 DocNo, Int16 even_if_changed, ref Int32 num_lines, ref Int16 doctype, StringBuilder Phys_File_Name, ref Error_Control_Block ecb);

        [DllImport("ISYS8.DLL", EntryPoint = "Get_Line_With_Hit_After", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern Int32 Get_Line_With_Hit_After(Int32 hDoc, Int32 LineNum, ref Error_Control_Block ecb);

        /// <summary>
        /// LineText is pinned, so bytes the callee writes land directly in the managed array. No
        /// length is passed, so the caller must allocate an array large enough for the longest line
        /// the callee may write.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Get_Document_Line", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Get_Document_Line(Int32 hDoc, Int32 LineNum, byte[] LineText, ref Error_Control_Block ecb);

        [DllImport("ISYS8.DLL", EntryPoint = "Close_Document", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Close_Document(Int32 hDoc, ref Error_Control_Block ecb);

        [DllImport("ISYS8.DLL", EntryPoint = "Close_Instance", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Close_Instance(ref Error_Control_Block ecb);

        [DllImport("ISYS8.DLL", EntryPoint = "Set_Maximum_Found_Documents", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Set_Maximum_Found_Documents(Int32 val, ref Error_Control_Block ecb);

        [DllImport("ISYS8.DLL", EntryPoint = "Get_Base_Dir_For_Document_Record", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Get_Base_Dir_For_Document_Record(Int32 L, StringBuilder db, ref Error_Control_Block ecb);

        /// <summary>
        /// A StringBuilder parameter is marshalled both in and out. The same buffer therefore
        /// carries the input name to the callee and receives the converted name back, and its
        /// Capacity must fit the longer result.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Convert_Sfn_To_Lfn", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Convert_Sfn_To_Lfn(StringBuilder sfn, ref Error_Control_Block ecb);


        [DllImport("ISYS8.DLL", EntryPoint = "FormatOrdinalToName", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void FormatOrdinalToName(Int32 n, StringBuilder ans, ref Error_Control_Block ecb);

        /// <summary>
        /// Sequence and hh are IntPtr, which is pointer-sized: 4 bytes in a 32-bit process and 8 in
        /// a 64-bit one. Callers wrap numbers, for example new IntPtr(ISYS_Sort_Relevance), rather
        /// than passing an Int16 as Sort_Documents takes.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Sort_Documents_Ex", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Sort_Documents_Ex(System.IntPtr Sequence, System.IntPtr hh, ref Error_Control_Block ecb);

        /// <summary>
        /// This is the only import without an Error_Control_Block, so nothing comes back from it.
        /// When and Where are IntPtr, so the Int32 ISYS_Call_Tracing_ constants have to be wrapped
        /// in new IntPtr(...).
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Set_Engine_Call_Tracing", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Set_Engine_Call_Tracing(System.IntPtr When, System.IntPtr Where, StringBuilder LogFileOrCallbackFn);

        /// <summary>
        /// n is IntPtr, so it is pointer-sized like the Sort_Documents_Ex arguments and needs the
        /// same wrapping.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Set_Num_Indexing_Processes", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Set_Num_Indexing_Processes(System.IntPtr n, ref Error_Control_Block ecb);

        [DllImport("ISYS8.DLL", EntryPoint = "Set_Rlist_Curfew", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Set_Rlist_Curfew(System.IntPtr curfewNumber, ref Error_Control_Block ecb);

        /// <summary>
        /// handle is Int16, matching the instance_handle that Init_Instance writes back.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Switch_Instance", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Switch_Instance(Int16 handle, ref Error_Control_Block ecb);

        [DllImport("ISYS8.DLL", EntryPoint = "Interrupt_Processing", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Interrupt_Processing(ref Error_Control_Block ecb);

        [DllImport("ISYS8.DLL", EntryPoint = "IDB_Function", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void IDB_Function(string command, ref Error_Control_Block ecb);

        [DllImport("ISYS8.DLL", EntryPoint = "FileName_Filter", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void FileName_Filter(int wAccess, ref Filter_Block FilterBlock, ref Query_Result_Block Results, ref Error_Control_Block ecb);

        /// <summary>
        /// StartWordOffset and WordLength are ref IntPtr, so the callee writes pointer-sized values
        /// the caller reads after the call. The MarshalAs LPStr on Suggestions repeats the ANSI
        /// choice the CharSet already makes. Suggestions needs enough Capacity beforehand.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Get_Query_Spelling_Suggestion", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Get_Query_Spelling_Suggestion(String query, int EntryNumber, ref System.IntPtr StartWordOffset, ref System.IntPtr WordLength
            , [MarshalAs(UnmanagedType.LPStr)] StringBuilder Suggestions, ref Error_Control_Block ecb);

        [DllImport("ISYS8.DLL", EntryPoint = "Set_Metadata_Relevance_Boost", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Set_Metadata_Relevance_Boost(int Amount, ref Error_Control_Block ecb);

        [DllImport("ISYS8.DLL", EntryPoint = "Start_Concording_Run", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Start_Concording_Run(ref Error_Control_Block ecb);

        [DllImport("ISYS8.DLL", EntryPoint = "Close_Concording_Run", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Close_Concording_Run(ref Error_Control_Block ecb);

        /// <summary>
        /// timeStamp, filesize and formatCode are all Int32. Auto_Determine_File_Format returns
        /// int, which is the same type, so its result can be passed straight in as formatCode.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Concord_From_File", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Concord_From_File(String filename, Int32 timeStamp, Int32 filesize, Int32 formatCode, ref Error_Control_Block err);

        /// <summary>
        /// The Int32 result has the same type as DocNo in Get_Document_Record and Open_Document.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "Lookup_Document_By_Name", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern Int32 Lookup_Document_By_Name(String filename, ref Error_Control_Block err);

        [DllImport("ISYS8.DLL", EntryPoint = "Auto_Determine_File_Format", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int Auto_Determine_File_Format(String filename, ref Error_Control_Block err);

        /// <summary>
        /// A Boolean return with no MarshalAs is read as a 4-byte Win32 BOOL. Any nonzero value
        /// becomes true.
        /// </summary>
        [DllImport("ISYS8.DLL", EntryPoint = "DeConcord_From_File", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern Boolean DeConcord_From_File(String filename, ref Error_Control_Block err);

        [DllImport("ISYS8.DLL", EntryPoint = "Complete_DeConcording", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void Complete_DeConcording(ref Error_Control_Block err);

        // Constants
        public const string ISYSModuleName = "ISYS8.DLL";
        /// <summary>
        /// Only ISYS_IDB_Create, ISYS_IDB_Add and ISYS_IDB_ProcessCachedDeletes in this string
        /// group are public. The rest are private constants and can only be named inside ISYS.
        /// </summary>
        public const string ISYS_IDB_Create = "CREATE";
        const string ISYS_IDB_Regardless = "REGARDLESS";
        const string ISYS_IDB_NoUpdate = "NOUPDATE";
        const string ISYS_IDB_Update = "UPDATE";
        const string ISYS_IDB_Presort = "PRESORT";
        const string ISYS_IDB_Rebuild = "REBUILD";
        const string ISYS_IDB_Reindex = "REINDEX";
        const string ISYS_IDB_Preview = "PREVIEW";
        const string ISYS_IDB_Detail = "DETAIL";
        const string ISYS_IDB_Statistics = "STATISTICS";
        const string ISYS_IDB_Freq = "FREQ";
        const string ISYS_IDB_List = "LIST";
        const string ISYS_IDB_Alpha = "ALPHA";
        const string ISYS_IDB_Reverse = "REVERSE";
        const string ISYS_IDB_Common = "COMMON";
        const string ISYS_IDB_Memory = "MEMORY";
        const string ISYS_IDB_Version = "VERSION";
        const string ISYS_IDB_Users = "USERS";
        const string ISYS_IDB_Support = "SUPPORT";
        const string ISYS_IDB_Check = "CHECK";
        const string ISYS_IDB_Dump = "DUMP";
        const string ISYS_IDB_Close = "CLOSE";
        const string ISYS_IDB_Block = "BLOCK";
        const string ISYS_IDB_Error = "ERROR";
        const string ISYS_IDB_Headers = "HEADERS";
        const string ISYS_IDB_Status = "STATUS";
        const string ISYS_IDB_Stats = "STATS";
        const string ISYS_IDB_Formats = "FORMATS";
        const string ISYS_IDB_Options = "OPTIONS";
        const string ISYS_IDB_Tagstats = "TAGSTATS";
        const string ISYS_IDB_Optimize = "OPTIMIZE";
        public const string ISYS_IDB_Add = "ADD";
        const string ISYS_IDB_Top = "TOP";
        const string ISYS_IDB_Recategorize = "RECATEGORIZE";
        public const string ISYS_IDB_ProcessCachedDeletes = "PROCESSCACHEDDELETES";
        const string ISYS_IDB_RefreshSecurityCache = "REFRESHSECURITY";
        /// <summary>
        /// These are char constants, not strings, so they cannot be passed where the imports above
        /// take a string.
        /// </summary>
        const char ISYS_MSG_Stream = 'M';
        const char ISYS_MSG_Titles = 'S';
        const char ISYS_MSG_Rewrite = 'R';
        const char ISYS_MSG_Beginscan = 'A';
        const char ISYS_MSG_Scanprogress = 'B';
        const char ISYS_MSG_Deindexing = 'C';
        const char ISYS_MSG_Deleting = 'D';
        const char ISYS_MSG_Reading = 'E';
        const char ISYS_MSG_Readprogress1 = 'F';
        const char ISYS_MSG_Readprogress2 = 'H';
        const char ISYS_MSG_Updating = 'G';
        const int ISYS_MSG_Progress_Dirs = 1;
        const int ISYS_MSG_Progress_Files = 2;
        const int ISYS_MSG_Progress_Rulefiles = 3;
        const int ISYS_MSG_Progress_Index = 4;
        const int ISYS_MSG_Progress_Deindex = 5;
        const int ISYS_MSG_Progress_Reindex = 6;
        /// <summary>
        /// Same values as the int constants 0 and 1, typed int. The Open_Database note on Int16
        /// conversion applies.
        /// </summary>
        public const int ISYS_OpenReadOnly = 0;
        public const int ISYS_OpenReadWrite = 1;
        /// <summary>
        /// Each value is a single bit (0x1, 0x2, 0x8, 0x10), so they can be combined with OR. For
        /// example, ISYS_Query_Synonym | ISYS_Query_Internet_Syntax gives the constant 0x11 (17),
        /// which still fits an Int16 without a cast.
        /// </summary>
        public const int ISYS_Query_None = (0x0);
        public const int ISYS_Query_Synonym = (0x01);  // term synonym
        public const int ISYS_Query_Conflate = (0x02);
        public const int ISYS_Query_Thesausus = (0x8);
        public const int ISYS_Query_Internet_Syntax = (0x10);
        const int ISYS_SCTFind_And = 4;
        const int ISYS_SCTFind_ButNot = 0;
        const int ISYS_MetaScope_All = 0;
        const int ISYS_MetaScope_Meta_Only = 1;
        const int ISYS_MetaScope_Body_Only = 2;
        /// <summary>
        /// Int16 constants, so they pass straight to the Int16 Sequence of Sort_Documents with no
        /// cast. Values 1 through 16 fit in the low five bits.
        /// </summary>
        const Int16 ISYS_Sort_Default = 1;
        const Int16 ISYS_Sort_NumHits = 2;
        const Int16 ISYS_Sort_DocSize = 3;
        const Int16 ISYS_Sort_FilePath = 4;
        const Int16 ISYS_Sort_FileType = 5;
        const Int16 ISYS_Sort_FileName = 6;
        const Int16 ISYS_Sort_DateTime = 7;
        public const Int16 ISYS_Sort_Relevance = 8;
        const Int16 ISYS_Sort_DocDate = 9;
        const Int16 ISYS_Sort_Bytes = 10;
        const Int16 ISYS_Sort_Indexed = 11;
        const Int16 ISYS_Sort_Title = 12;
        const Int16 ISYS_Sort_UnPhrasedHits = 13;
        const Int16 ISYS_Sort_Format = 14;
        const Int16 ISYS_Sort_Metadata = 15;
        const Int16 ISYS_Sort_Precedence = 16;
        /// <summary>
        /// In Int16, -1 has every bit set. OR-ing it with any other sort value therefore yields -1
        /// again.
        /// </summary>
        const Int16 ISYS_Sort_Reverse = -1;
        /// <summary>
        /// 32, 64 and 128 sit above the bits used by 1 through 16. Relevance (8) OR Within_Index
        /// (32) gives 40, and both parts can still be read back from it.
        /// </summary>
        const Int16 ISYS_Sort_Within_Index = 32;
        const Int16 ISYS_Sort_Within_Category_Name = 64;
        const Int16 ISYS_Sort_Within_Category_Freq = 128;
        /// <summary>
        /// 192 equals 64 | 128, so it is the same value as OR-ing Within_Category_Name and
        /// Within_Category_Freq together.
        /// </summary>
        const Int16 ISYS_Sort_Within_Category_Relevance = 192;
        /// <summary>
        /// Every value in this group except ISYS_Open_OK (0) is negative, so a sign test separates
        /// 0 from the rest.
        /// </summary>
        const int ISYS_Open_OK = 0;
        const int ISYS_Open_Failed = -1;
        const int ISYS_Open_Changed = -2;
        const int ISYS_Open_NoRights = -3;
        const int ISYS_Open_NoReader = -4;
        const int ISYS_Open_Password = -5;
        const int ISYS_Char_SoftSpace = 1;
        const int ISYS_Char_Normal = 2;
        const int ISYS_Char_Bold = 3;
        const int ISYS_Char_Italic = 4;
        const int ISYS_Char_Underline = 5;
        const int ISYS_Char_Hit = 6;
        const int ISYS_Char_NoIndexing = 7;
        const int ISYS_Char_Paragraph = 16;
        /// <summary>
        /// These are public Int32 constants, while ISYS_Filter_DontCareName below is a string.
        /// </summary>
        public const Int32 ISYS_Filter_Next = 240;
        public const Int32 ISYS_Filter_This = 255;
        public const Int32 ISYS_Filter_DontCareDate = 0;
        public const string ISYS_Filter_DontCareName = "";
        const Int32 ISYS_Wsearch_Stem = 0;
        const Int32 ISYS_Wsearch_Sound = 1;
        const char ISYS_Load = 'L';
        const char ISYS_Save = 'S';
        const Int32 ISYS_Anno_Display = 1;
        const Int32 ISYS_Anno_Edit = 2;
        const Int32 ISYS_Anno_Delete = 0;
        const string ISYS_Oper_And = "AND";
        const string ISYS_Oper_Or = "OR";
        const string ISYS_Oper_Not = "NOT";
        const string ISYS_Oper_Xor = "XOR";
        const string ISYS_Oper_Except = "EXCEPT";
        const string ISYS_Oper_ButNot = "BUTNOT";
        const string ISYS_Oper_Label = "LABEL";
        const string ISYS_Oper_In = "IN";
        const string ISYS_Oper_ESPIn = "ESPIN";
        const string ISYS_Oper_Nearfollow = "..";
        const string ISYS_Oper_Farfollow = "...";
        const Int32 ISYS_CFG_Write = 1;
        const Int32 ISYS_CFG_Read = -1;
        /// <summary>
        /// ISYS_Rule_Delete and ISYS_Rule_ThisArea share the value 0, so code that receives one of
        /// them cannot tell which was meant.
        /// </summary>
        const Int32 ISYS_Rule_Delete = 0;
        const Int32 ISYS_Rule_ThisArea = 0;
        const Int32 ISYS_Rule_NextArea = -1;
        /// <summary>
        /// These three and the three To_ constants below each use 0 to 2. Swapping a constant from
        /// one group for one from the other still compiles and passes the same number.
        /// </summary>
        public const Int32 ISYS_Call_Tracing_Off = 0;
        public const Int32 ISYS_Call_Tracing_IDE_Only = 1;
        public const Int32 ISYS_Call_Tracing_On = 2;
        public const Int32 ISYS_Call_Tracing_To_Screen = 0;
        public const Int32 ISYS_Call_Tracing_To_Callback = 1;
        public const Int32 ISYS_Call_Tracing_To_Disk = 2;
        const Int32 ISYS_Auth_Unknown = -1;
        const Int32 ISYS_Auth_OK = 0;
        const Int32 ISYS_Auth_NotFound = 1;
        const Int32 ISYS_Auth_NoRights = 2;
    }
}
