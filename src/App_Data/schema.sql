CREATE TABLE "category" ("Id" serial PRIMARY KEY, "name" text);
CREATE TABLE "Brand" ("Id" serial PRIMARY KEY, "name" text, "Cid" int);
CREATE TABLE "custmer" ("Id" serial PRIMARY KEY, "fname" text, "lastname" text, "username" text, "email" text, "phone" text, "city" text, "country" text, "pswd" text);
CREATE TABLE "product" ("Id" serial PRIMARY KEY, "title" text, "price" text, "Cid" int, "Bid" int, "picture" text, "image" text, "img" bytea, "pid" int, "csid" int);
CREATE TABLE "user" ("Id" serial PRIMARY KEY, "name" text, "paswd" text);
INSERT INTO "category" ("name") VALUES ('Bridal'), ('Formal'), ('Casual'), ('Shoes'), ('Accessories');
INSERT INTO "Brand" ("name", "Cid") VALUES ('HSY', 1), ('Sana Safina', 1), ('Ego', 2), ('Label', 2), ('Designer 1', 3), ('Maria B', 3),
    ('Flats', 4), ('Heels', 4), ('Earrings', 5), ('Rings', 5);
INSERT INTO "user" ("name", "paswd") VALUES ('admin', 'AOGLQvAlaDlgyO2fbrUwh7G9UCVJFCASXr8y9BGDyPDnolwYUR9Ty66VKkJ6pP4vVw==');
