-- 图书管理系统数据库：建表与示例数据。生成时由 sqlite3 执行，得到 图书管理系统数据库.mdb。
-- 按下标读取的列顺序不可改动。
create table 图书销售情况表 (bookISBN text, saledate text, salequantity integer);
create table 库存信息表 (bookISBN text primary key, bookname text, author text, publisher text, quantity integer, price real);
create table 客户订单信息表 (orderID text primary key, customerID text, bookISBN text, orderdate text, totalmoney real, orderquantity integer, state text);
create table 客户信息表 (customerID text primary key, customername text);

insert into 库存信息表 values('7-111-11111-1','数据库系统概论','王珊','高等教育出版社',20,29.8);
insert into 库存信息表 values('7-302-22222-2','C#程序设计','李明','清华大学出版社',15,45.5);
insert into 库存信息表 values('7-115-33333-3','数据结构','严蔚敏','人民邮电出版社',8,32);

insert into 图书销售情况表 values('7-111-11111-1','20251105',3);
insert into 图书销售情况表 values('7-302-22222-2','20260315',12);
insert into 图书销售情况表 values('7-115-33333-3','20260620',5);
insert into 图书销售情况表 values('7-111-11111-1','20261008',7);
insert into 图书销售情况表 values('7-302-22222-2','20261201',2);

insert into 客户信息表 values('C001','张三');
insert into 客户信息表 values('C002','李四');
insert into 客户信息表 values('C003','王五');
