-- Category tables that NodeRender and Search query.
-- level1 is the parent (the top category); empty strings mark unused levels.
CREATE TABLE IF NOT EXISTS nodesUS (nodeid TEXT PRIMARY KEY, name TEXT NOT NULL, searchindex TEXT NOT NULL,
    level1 TEXT NOT NULL DEFAULT '', level2 TEXT NOT NULL DEFAULT '', level3 TEXT NOT NULL DEFAULT '', level4 TEXT NOT NULL DEFAULT '',
    level5 TEXT NOT NULL DEFAULT '', level6 TEXT NOT NULL DEFAULT '', level7 TEXT NOT NULL DEFAULT '', level8 TEXT NOT NULL DEFAULT '');
CREATE TABLE IF NOT EXISTS nodesUK (nodeid TEXT PRIMARY KEY, name TEXT NOT NULL, searchindex TEXT NOT NULL,
    level1 TEXT NOT NULL DEFAULT '', level2 TEXT NOT NULL DEFAULT '', level3 TEXT NOT NULL DEFAULT '', level4 TEXT NOT NULL DEFAULT '',
    level5 TEXT NOT NULL DEFAULT '', level6 TEXT NOT NULL DEFAULT '', level7 TEXT NOT NULL DEFAULT '', level8 TEXT NOT NULL DEFAULT '');
CREATE TABLE IF NOT EXISTS bestsellerUS (url TEXT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS bestsellerUK (url TEXT PRIMARY KEY);
-- India, Australia and France have no categories here: their tables stay empty.
CREATE TABLE IF NOT EXISTS nodesIN AS SELECT * FROM nodesUS WHERE 0;
CREATE TABLE IF NOT EXISTS nodesAU AS SELECT * FROM nodesUS WHERE 0;
CREATE TABLE IF NOT EXISTS nodesFR AS SELECT * FROM nodesUS WHERE 0;
CREATE TABLE IF NOT EXISTS bestsellerIN AS SELECT * FROM bestsellerUS WHERE 0;
CREATE TABLE IF NOT EXISTS bestsellerAU AS SELECT * FROM bestsellerUS WHERE 0;
CREATE TABLE IF NOT EXISTS bestsellerFR AS SELECT * FROM bestsellerUS WHERE 0;

INSERT OR IGNORE INTO nodesUS (nodeid, name, searchindex, level1) VALUES
    ('172282', 'Electronics', 'electronics', ''),
    ('12097479011', 'Headphones', 'electronics', '172282'),
    ('281052', 'Digital Cameras', 'electronics', '172282'),
    ('1055398', 'Home & Kitchen', 'home-garden', ''),
    ('289745', 'Coffee Makers', 'home-garden', '1055398'),
    ('289814', 'Cookware', 'home-garden', '1055398'),
    ('3375251', 'Sports & Outdoors', 'sporting-goods', ''),
    ('3407731', 'Exercise & Fitness', 'sporting-goods', '3375251'),
    ('3400371', 'Camping & Hiking', 'sporting-goods', '3375251');

INSERT OR IGNORE INTO nodesUK (nodeid, name, searchindex, level1) VALUES
    ('560798', 'Electronics & Photo', 'electronics', ''),
    ('4085731', 'Headphones', 'electronics', '560798'),
    ('560836', 'Digital Cameras', 'electronics', '560798'),
    ('3146281', 'Home & Kitchen', 'kitchen', ''),
    ('11716551', 'Coffee Machines', 'kitchen', '3146281'),
    ('11052681', 'Cookware', 'kitchen', '3146281'),
    ('318949011', 'Sports & Outdoors', 'sports', ''),
    ('319535011', 'Fitness', 'sports', '318949011'),
    ('319530011', 'Camping & Hiking', 'sports', '318949011');

INSERT OR IGNORE INTO bestsellerUS (url) VALUES
    ('https://www.amazon.com/Best-Sellers-Electronics/zgbs/electronics/172282/'),
    ('https://www.amazon.com/Best-Sellers-Electronics-Headphones/zgbs/electronics/12097479011/'),
    ('https://www.amazon.com/Best-Sellers-Home-Kitchen/zgbs/home-garden/1055398/'),
    ('https://www.amazon.com/Best-Sellers-Home-Kitchen-Coffee-Makers/zgbs/home-garden/289745/'),
    ('https://www.amazon.com/Best-Sellers-Sports-Outdoors-Exercise-Fitness/zgbs/sporting-goods/3407731/');

INSERT OR IGNORE INTO bestsellerUK (url) VALUES
    ('https://www.amazon.co.uk/Best-Sellers-Electronics-Photo/zgbs/electronics/560798/'),
    ('https://www.amazon.co.uk/Best-Sellers-Electronics-Headphones/zgbs/electronics/4085731/'),
    ('https://www.amazon.co.uk/Best-Sellers-Home-Kitchen/zgbs/kitchen/3146281/'),
    ('https://www.amazon.co.uk/Best-Sellers-Home-Kitchen-Coffee-Machines/zgbs/kitchen/11716551/'),
    ('https://www.amazon.co.uk/Best-Sellers-Home-Kitchen-Cookware/zgbs/kitchen/11052681/'),
    ('https://www.amazon.co.uk/Best-Sellers-Sports-Outdoors/zgbs/sports/318949011/'),
    ('https://www.amazon.co.uk/Best-Sellers-Sports-Outdoors-Fitness/zgbs/sports/319535011/'),
    ('https://www.amazon.co.uk/Best-Sellers-Sports-Outdoors-Camping-Hiking/zgbs/sports/319530011/');
