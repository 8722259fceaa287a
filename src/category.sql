-- category.mdb: made beside the exe by the build (sqlite3 category.mdb < category.sql).
CREATE TABLE category (
    [取得] BIT NOT NULL DEFAULT 0,
    [更新] BIT NOT NULL DEFAULT 0,
    [カテゴリ名] TEXT DEFAULT '',
    [No] TEXT,
    [ヘッダー・フッター・レフトナビ] TEXT DEFAULT '',
    [表示項目の並び順] TEXT DEFAULT '',
    [共通説明文（小）] TEXT DEFAULT '',
    [メイン画像URL] TEXT DEFAULT '',
    [名称（ALT）] TEXT DEFAULT '',
    [カテゴリ説明文上] TEXT DEFAULT '',
    [目玉商品] TEXT DEFAULT '',
    [共通説明文（大）] TEXT DEFAULT '',
    [登録商品一覧] TEXT DEFAULT '',
    [カテゴリ説明文下] TEXT DEFAULT '',
    [スマートフォン用カテゴリ説明文] TEXT DEFAULT '',
    [OLDスマートフォン用カテゴリ説明文] TEXT DEFAULT '',
    [NEWスマートフォン用カテゴリ説明文] TEXT DEFAULT '',
    [ステータス] TEXT DEFAULT '0',
    [error] TEXT DEFAULT '',
    [favorite] BIT NOT NULL DEFAULT 0,
    [セット番号] INTEGER,
    [順位] INTEGER,
    [選択行] BIT NOT NULL DEFAULT 0,
    [フルパス] TEXT DEFAULT ''
);

CREATE TABLE ColumnWidth (
    [取得] INTEGER, [更新] INTEGER, [カテゴリ名] INTEGER, [No] INTEGER,
    [ヘッダー・フッター・レフトナビ] INTEGER, [表示項目の並び順] INTEGER, [共通説明文（小）] INTEGER,
    [メイン画像URL] INTEGER, [名称（ALT）] INTEGER, [カテゴリ説明文上] INTEGER, [目玉商品] INTEGER,
    [共通説明文（大）] INTEGER, [登録商品一覧] INTEGER, [カテゴリ説明文下] INTEGER,
    [スマートフォン用カテゴリ説明文] INTEGER, [OLDスマートフォン用カテゴリ説明文] INTEGER,
    [NEWスマートフォン用カテゴリ説明文] INTEGER, [ステータス] INTEGER, [error] INTEGER, [favorite] INTEGER,
    [セット番号] INTEGER, [順位] INTEGER, [選択行] INTEGER, [フルパス] INTEGER
);

CREATE TABLE categorySET (
    [set名] TEXT,
    [set番号] INTEGER
);

CREATE TABLE [COMB項目] (
    [項目名] TEXT,
    [項目表題] TEXT,
    [項目値] TEXT,
    [順番] INTEGER,
    [検索] TEXT PRIMARY KEY
);
INSERT INTO [COMB項目] VALUES ('ステータス', '表示', '0', 0, 'ステータス0');
INSERT INTO [COMB項目] VALUES ('ステータス', '非表示', '1', 1, 'ステータス1');

CREATE TABLE favorite (
    [No] TEXT
);
