-- Stand-in database (see README.md): the demo data that the program and the tests run on. Loaded after
-- schema.sql by stubs/db/setup.sh --demo, and again by the tests before each test.
SET NAMES utf8mb4;

INSERT INTO m_content (ContentID) VALUES ('1'), ('2'), ('3'), ('4'), ('5');
INSERT INTO m_youbi (YoubiID) VALUES ('1'), ('2'), ('3'), ('4'), ('5'), ('6'), ('7');

INSERT INTO m_customer (BelmeniaID, BelmeniaPassword, CustomerName, ShopNum, CustomerTantouName, CustomerAddress, CustomerTel, CustomerMail, EigyoTantouName, DairitenName, DounyuDate, KakuninDate, OtameshiEndDate, OemCode, RegistDate, UpdateDate) VALUES
('BID0000000', 'freeze00', '凍結店舗保管用', 3, '', '', '', '', '', '', '2020-01-01', '2020-01-01', '2020-01-01', '', '2020-01-01', '2020-01-01'),
('BID0000001', 'sakura01', '株式会社さくら食堂', 2, '山田 太郎', '東京都新宿区西新宿1-1-1', '03-1234-5678', 'info@sakura-shokudo.example', '佐藤', 'D001', '2024-04-01', '2024-05-10', '2024-04-30', '', '2024-04-01', '2024-04-01'),
('BID0000002', '@minato02', '有限会社みなと屋', 1, '港 花子', '神奈川県横浜市中区1-2-3', '045-123-4567', 'minato-ya@', '業務', 'D001', '2024-06-01', '2024-06-15', '2024-06-30', '', '2024-06-01', '2024-06-01'),
('BID0000003', '!hikari03', '合同会社ひかり亭', 1, '光 一郎', '大阪府大阪市北区2-3-4', '06-1234-5678', 'contact@hikari-tei.example', '鈴木', 'D002', '2024-07-01', '2024-07-20', '2024-07-31', 'OEM1', '2024-07-01', '2024-07-01'),
('BID0000004', 'check004', '社内確認用アカウント', 2, '確認 担当', '東京都千代田区1-1', '03-0000-0000', 'check@support.example', '佐藤', '', '2023-01-01', '2023-01-01', '2023-01-31', '', '2023-01-01', '2023-01-01'),
('DID0000001', 'agency01', '東京グルメ販売株式会社', 1, '代理 店子', '東京都港区3-3-3', '03-9999-0000', 'agency@tokyo-gourmet.example', '佐藤', 'D001', '2022-01-01', '2022-01-01', '2022-01-31', '', '2022-01-01', '2022-01-01');

INSERT INTO m_shop (ShopID, BelmeniaID, ShopName, ShopName2, LoginID, LoginPassword, LoginIDTabelog, LoginPasswordTabelog, LoginIDHotpepper, LoginPasswordHotpepper, LoginIDHitosara, LoginPasswordHitosara, LoginCheckGurunavi, LoginCheckTabelog, LoginCheckHotPepper, LoginCheckHitosara, SortNum, ServerID, RegistDate, UpdateDate) VALUES
(101, 'BID0000001', 'さくら食堂 本店', 'さくら本店', 'sakura-g', 'gpass101', 'sakura-t', 'tpass101', '', '', '', '', '0', '0', '0', '0', 1, 1, '2024-04-01', '2024-04-01'),
(102, 'BID0000001', 'さくら食堂 駅前店', 'さくら駅前', '', '', '', '', '', '', '', '', '0', '0', '0', '0', 2, 1, '2024-04-01', '2024-04-01'),
(201, 'BID0000002', 'みなと屋', '', '', '', '', '', 'minato-h', 'hpass201', '', '', '0', '0', '0', '0', 1, 1, '2024-06-01', '2024-06-01'),
(301, 'BID0000003', 'ひかり亭', '', '', '', '', '', '', '', 'hikari-i', 'ipass301', '0', '0', '0', '0', 1, 2, '2024-07-01', '2024-07-01'),
(401, 'DID0000001', '代理店デモ店', '', 'agency-g', 'gpass401', '', '', '', '', '', '', '0', '0', '0', '0', 1, 1, '2022-01-01', '2022-01-01'),
(501, 'BID0000000', '凍結店舗 青葉', '', '', '', '', '', '', '', '', '', '0', '0', '0', '0', 1, 1, '2020-01-01', '2020-01-01'),
(502, 'BID0000000', '凍結店舗 若葉', '', '', '', '', '', '', '', '', '', '0', '0', '0', '0', 2, 1, '2020-01-01', '2020-01-01'),
(503, 'BID0000000', '凍結店舗 紅葉', '', '', '', '', '', '', '', '', '', '0', '0', '0', '0', 3, 1, '2020-01-01', '2020-01-01'),
(695, 'BID0000004', 'お知らせ確認用店舗', '', 'notice-g', 'gpass695', 'notice-t', 'tpass695', '', '', 'notice-i', 'ipass695', '0', '0', '0', '0', 1, 1, '2023-01-01', '2023-01-01'),
(717, 'BID0000004', 'お知らせ確認用店舗HP', '', '', '', '', '', 'notice-h', 'hpass717', '', '', '0', '0', '0', '0', 2, 1, '2023-01-01', '2023-01-01');

-- Shop 101 has rows in every table; shop 102 has some old rows of its own.
INSERT INTO t_timer (ShopID, ContentID, TimerID, Time, SubContentID, TemplateID, RegistDate, UpdateDate) VALUES
(101, '1', 1, '11:00', 'S1', 11, '2024-04-02', '2024-04-02'),
(101, '2', 2, '17:30', 'S2', 12, '2024-04-02', '2024-04-02');
INSERT INTO t_timerank_timer (ShopID, ThemeID, ThemeType, TimerID, Time, RegistDate, UpdateDate) VALUES
(101, 7, 'A', 3, '12:00', '2024-04-02', '2024-04-02');
INSERT INTO t_timerank_state (ShopID, ContentID, PrefID, ThemeID, ThemeType, TimerState, RegistDate, UpdateDate) VALUES
(101, '1', '13', 7, 'A', '1', '2024-04-02', '2024-04-02');
INSERT INTO t_timer_template (ShopID, ContentID, YoubiID, Valid, Time1, SubContentID1, TemplateID1, KuusekiId1, RegistDate, UpdateDate) VALUES
(101, '1', '1', '1', '10:00', 'S1', 11, 'K1', '2024-04-02', '2024-04-02');
INSERT INTO t_shop_theme (ShopID, ThemeID, TimeRankTimerExists, RegistDate, UpdateDate) VALUES
(101, 7, '1', '2024-04-02', '2024-04-02');
INSERT INTO t_topics (ShopID, SubContentID, TemplateID, TemplateName, TopicsContent, TermID, RegistDate, UpdateDate) VALUES
(101, 'S1', 11, '春の特集', '春限定メニューはじめました', '1', '2024-04-02', '2024-04-02'),
(102, 'S9', 99, '旧特集', '駅前店の古いトピックス', '1', '2023-01-01', '2023-01-01');
INSERT INTO t_saishin (ShopID, SubContentID, TemplateID, TemplateName, MainImage, GenreID, PR, StartFlg, StartDate, EndFlg, EndDate, RegistDate, UpdateDate) VALUES
(101, 'S2', 12, '最新情報', 'main.jpg', '3', '本日のおすすめ', '1', '2024-04-01', '1', '2024-12-31', '2024-04-02', '2024-04-02');
INSERT INTO t_kuuseki (ShopID, ContentID, TimerID, KuusekiId, RegistDate, UpdateDate) VALUES
(101, '3', 4, 'K1', '2024-04-02', '2024-04-02'),
(102, '3', 9, 'K9', '2023-01-01', '2023-01-01');
INSERT INTO m_hotpepper_message (ShopID, SubContentID, TemplateID, TemplateName, HotpepperMessage, RegistDate, UpdateDate) VALUES
(101, 'S4', 14, 'お店からのメッセージ', 'ご来店お待ちしております', '2024-04-02', '2024-04-02');
INSERT INTO hitosara_oshiraseboard (ShopID, SubContentID, TemplateID, TemplateName, HitosaraOshiraseboardTitle, HitosaraOshiraseboardPr, HitosaraOshiraseboardLinkUrl, HitosaraOshiraseboardKikanShiteiFlg, HitosaraOshiraseboardStartDate, HitosaraOshiraseboardEndDate, HitosaraOshiraseboardDaySpan, RegistDate, UpdateDate) VALUES
(101, 'S5', 15, 'お知らせ', '臨時休業のお知らせ', '4月29日は休業します', 'http://sakura-shokudo.example/', '1', '2024-04-20', '2024-04-29', 10, '2024-04-02', '2024-04-02');
INSERT INTO t_error (ShopID, SubContentID, TemplateID, ErrorCode, RegistDate, UpdateDate) VALUES
(101, 'S1', 11, 'E101', '2024-04-03', '2024-04-03');
INSERT INTO t_page_view (ShopID, RegistDate, UpdateDate) VALUES (101, '2024-04-02', '2024-04-02');
INSERT INTO t_tokusyu (ShopID, RegistDate, UpdateDate) VALUES (101, '2024-04-02', '2024-04-02');
INSERT INTO t_update_count (ShopID, ContentID, RegistDate, UpdateDate) VALUES (101, '1', '2024-04-02', '2024-04-02');
