-- 试室编排数据库结构（经 stubs/OleDb.cs 由 SQLite 执行）
create table XueSheng (id integer primary key autoincrement, NianJi text, BanJi text, KaoHao text, XingMin text, KeMu text);
create table ShiShi (NianJi text, KeMu text, ShiShiHao text, ShiShiMinChen text, ZuoWeiShu integer);
create table BianPai (id integer primary key autoincrement, NianJi text, ShiShiHao text, ZuoWeiHao integer, KaoHao text, KeMu text);
