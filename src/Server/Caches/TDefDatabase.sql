-- TDefDatabase: the connection string of each customer's database by category, read at start by
-- CacheItem_ci_TDefDatabase through Sys.SQLDAL. A ConnString may be "[encrypted]" + cipher text.
CREATE TABLE IF NOT EXISTS TDefDatabase (
    CustomerId VARCHAR(64) NOT NULL,
    Category VARCHAR(64) NOT NULL,
    ConnString VARCHAR(1024) NOT NULL
);
