namespace TelvaLio {
    /// <summary>
    /// All paths and brand strings here are computed once, when the class is first used, from the
    /// values BelmeniaReference.CommonDefine holds at that moment. Changing KakumeiFlg or
    /// MyDocumentPath afterwards updates nothing here. The fields are writable statics, and
    /// assigning a new BelmeNiaFolderPath later does not recompute the paths built from it. Static
    /// initializers run in textual order, so every field must stay below the fields it
    /// concatenates; a field moved above its source reads null and its path loses that prefix.
    /// </summary>
    public static class Define {
        /// <summary>
        /// <ProductName>
        /// </summary>
        public const string TagProductName = "<ProductName>";

        /// <summary>
        /// <OfficialUrl>
        /// </summary>
        public const string TagOfficialUrl = "<OfficialUrl>";

        /// <summary>
        /// <Mail>
        /// </summary>
        public const string TagMail = "<Mail>";

        /// <summary>
        /// <CpUrl>
        /// </summary>
        public const string TagCpUrl = "<CpUrl>";

        /// <summary>
        /// <BelmeniaId>
        /// </summary>
        public const string TagBelmeniaId = "<BelmeniaId>";

        /// <summary>
        /// <BelmeniaPass>
        /// </summary>
        public const string TagBelmeniaPass = "<BelmeniaPass>";

        /// <summary>
        /// <DounyuDate>
        /// </summary>
        public const string TagDounyuDate = "<DounyuDate>";

        /// <summary>
        /// <OtameshiEndDate>
        /// </summary>
        public const string TagOtameshiEndDate = "<OtameshiEndDate>";

        /// <summary>
        /// <DairitenName>
        /// </summary>
        public const string TagDairitenName = "<DairitenName>";

        /// <summary>
        /// <CustomerName>
        /// </summary>
        public const string TagCustomerName = "<CustomerName>";

        /// <summary>
        /// <CustomerTantouName>
        /// </summary>
        public const string TagCustomerTantouName = "<CustomerTantouName>";

        /// <summary>
        /// <CustomerAddress>
        /// </summary>
        public const string TagCustomerAddress = "<CustomerAddress>";

        /// <summary>
        /// <CustomerTel>
        /// </summary>
        public const string TagCustomerTel = "<CustomerTel>";

        /// <summary>
        /// <CustomerMail>
        /// </summary>
        public const string TagCustomerMail = "<CustomerMail>";

        /// <summary>
        /// <ShopNum>
        /// </summary>
        public const string TagShopNum = "<ShopNum>";

        /// <summary>
        /// <EigyoTantouName>
        /// </summary>
        public const string TagEigyoTantouName = "<EigyoTantouName>";

        /// <summary>
        /// <TantouName>
        /// </summary>
        public const string TagTantouName = "<TantouName>";

        /// <summary>
        /// <TantouFullName>
        /// </summary>
        public const string TagTantouFullName = "<TantouFullName>";

        /// <summary>
        /// <TeamName>
        /// </summary>
        public const string TagTeamName = "<TeamName>";

        /// <summary>
        /// <ErrorList>
        /// </summary>
        public const string TagErrorList = "<ErrorList>";

        /// <summary>
        /// <TokusyuNumber>
        /// </summary>
        public const string TagTokusyuNumber = "<TokusyuNumber>";

        /// <summary>
        /// <SaishinNumber>
        /// </summary>
        public const string TagSaishinNumber = "<SaishinNumber>";

        /// <summary>
        /// 3.3 営業担当者への「最恵待遇店舗数改定について」メール送信プロンプト
        /// 営業担当者コード一覧ファイル名
        /// </summary>
        public const string InshockTantouCodeListFileName = "InShockTantouCodeList.txt";

        /// <summary>
        /// 3.3 代理店への「最恵待遇店舗数改定について」メール送信プロンプト
        /// 代理店コード一覧ファイル名
        /// </summary>
        public const string InshockDairitenCodeListFileName = "InShockDairitenCodeList.txt";

        /// <summary>
        /// ブラウザのユーザーエージェント定義
        /// </summary>
        public const string UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; WOW64; Trident/4.0; GTB6.3; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0)";

        /// <summary>
        /// ベンリーフォルダまでのパス
        /// </summary>
        public static string BelmeNiaFolderPath = BelmeniaReference.CommonDefine.MyDocumentPath + @"\BenleeCustomer\";

        /// <summary>
        /// ログ保管フォルダまでのパス
        /// </summary>
        public static string LogFolderPath = BelmeNiaFolderPath + @"\Log";

        /// <summary>
        /// 更新予定日の保存パス
        /// </summary>
        public static string VersionFolderPath = BelmeNiaFolderPath + @"\Version";

        /// <summary>
        /// This list is built from the three folder paths declared above it, so it must stay below
        /// them. If it moved higher, the list would hold nulls instead of paths. Any new folder
        /// that has to exist before files are written should be added here as well.
        /// </summary>
        public static System.Collections.Generic.List<string> DirList = new System.Collections.Generic.List<string>() { BelmeNiaFolderPath, LogFolderPath, VersionFolderPath };

        /// <summary>
        /// 設定情報の保存パス
        /// </summary>
        public static string SettingSavePath = BelmeNiaFolderPath + @"\settings.xml";

        /// <summary>
        /// ログ情報の保存パス
        /// </summary>
        public static string LogSavePath = LogFolderPath + @"\log.xml";

        /// <summary>
        /// バージョン
        /// </summary>
        public static string UpScheduleFileName = "upschedule.xml";

        public static string UpScheduleSavePath = VersionFolderPath + @"\" + UpScheduleFileName;

        /// <summary>
        /// 担当者IDファイル
        /// </summary>
        public static string TantouFileName = "tantou.txt";

        /// <summary>
        /// This file sits directly in the BelmeniaCustomer folder, not in a subfolder.
        /// TantouFileName must be declared above this line, or the path ends in a bare separator.
        /// </summary>
        public static string TantouSavePath = BelmeNiaFolderPath + @"\" + TantouFileName;

        /// <summary>
        /// メール送信元フォルダ
        /// </summary>
        public static string MailBaseFolderPath = @"\\192.168.24.9\common\開発課\BelmeniaErrorMail";

        /// <summary>
        /// エラー図表管理ファイル名
        /// </summary>
        public static string ErrorBaseFileName = "ErrorBase.txt";

        /// <summary>
        /// エラー図表管理ファイル
        /// </summary>
        public static string ErrorBaseFilePath = MailBaseFolderPath + @"\" + ErrorBaseFileName;

        /// <summary>
        /// フォローメール図表管理ファイル名
        /// </summary>
        public static string FollowMailBaseFileName = "FollowMailBase.txt";

        /// <summary>
        /// フォローメール図表管理ファイル
        /// </summary>
        public static string FollowMailBaseFilePath = MailBaseFolderPath + @"\" + FollowMailBaseFileName;

        /// <summary>
        /// メール宛先管理ファイル名
        /// </summary>
        public static string IdMailBaseFileName = "IdMailBase.txt";

        /// <summary>
        /// メール宛先管理ファイル
        /// </summary>
        public static string IdMailBaseFilePath = MailBaseFolderPath + @"\" + IdMailBaseFileName;

        /// <summary>
        /// 担当者リストファイル名
        /// </summary>
        public static string TantouListFileName = "tantouList.txt";

        /// <summary>
        /// 担当者リストファイル
        /// </summary>
        public static string TantouListFilePath = BelmeNiaFolderPath + TantouListFileName;

        /// <summary>
        /// 店舗データファイル名
        /// </summary>
        public static string ShopDataFileName = "shopdata.xml";

        /// <summary>
        /// 店舗データファイル
        /// </summary>
        public static string ShopDataFilePath = BelmeNiaFolderPath + @"\" + ShopDataFileName;

        /// <summary>
        /// 指定先のパス2020/4/24更新
        /// </summary>
        public static string LogsPath = @"\\192.168.24.9\common\開発課\KakumeiLogs\";

        /// <summary>
        /// 3.16 仕様 更新管理画面の起動プログラムを「TelvaLio.exe」に修正
        /// アプリケーション名
        /// </summary>
        public static string ApplicationFileName = "TelvaLio.exe";

        /// <summary>
        /// バックアッププロンプトメニュー 時間設定定義
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, int> IntervalDic = new System.Collections.Generic.Dictionary<string, int>() { { "未選択", 0 }, { "1分", 1 }, { "2分", 2 }, { "3分", 3 }, { "4分", 4 }, { "5分", 5 } };

        /// <summary>
        /// 名称
        /// </summary>
        public static string ProductName = BelmeniaReference.CommonDefine.KakumeiFlg ? "更新革命" : "BELMENIA";

        /// <summary>
        /// 公式サイトURL
        /// </summary>
        public static string OfficialUrl = BelmeniaReference.CommonDefine.KakumeiFlg ? "http://product-a.example/" : "http://product-b.example/";

        /// <summary>
        /// メールアドレス
        /// </summary>
        public static string SupportMail = BelmeniaReference.CommonDefine.KakumeiFlg ? "support@product-a.example" : "support-admin@product-b.example";

        /// <summary>
        /// CPURL
        /// </summary>
        public static string CpUrl = BelmeniaReference.CommonDefine.KakumeiFlg ? "http://cp.product-a.example/bladmin/login" : "http://cp.product-b.example/bladmin/login";

        /// <summary>
        /// 読み取り専用モード
        /// </summary>
        public static bool ReadOnlyMode = true;

        /// <summary>
        /// EigyoMode starts as false and is not switched anywhere in this class, so any change to
        /// it comes from code elsewhere.
        /// </summary>
        public static bool EigyoMode = false;
        /// <summary>
        /// The three .belmenia files below live directly in MyDocumentPath, outside the
        /// BelmeniaCustomer folder. They are therefore not among the folders listed in DirList.
        /// </summary>
        public static string ProFileName = "TelvaLioPro.belmenia";
        /// <summary>
        /// ProFileName must stay above this line, or the path ends in a trailing backslash with no
        /// file name.
        /// </summary>
        public static string ProFilePath = BelmeniaReference.CommonDefine.MyDocumentPath + @"\" + ProFileName;
        public static string EigyoFileName = "TelvaLioEigyo.belmenia";
        /// <summary>
        /// EigyoFileName must be declared above this line for the same reason.
        /// </summary>
        public static string EigyoFilePath = BelmeniaReference.CommonDefine.MyDocumentPath + @"\" + EigyoFileName;
        public static string InfoMailAdminFileName = "TelvaLioMailAdmin.belmenia";
        /// <summary>
        /// This path is built from InfoMailAdminFileName, despite the field name AdminFilePath.
        /// When renaming either field, keep the pair together so the path still matches its file
        /// name.
        /// </summary>
        public static string AdminFilePath = BelmeniaReference.CommonDefine.MyDocumentPath + @"\" + InfoMailAdminFileName;

        // 2025/03/05 json化
        public static string SettingsFilePath = BelmeNiaFolderPath + @"\settings.json";
    }
}
