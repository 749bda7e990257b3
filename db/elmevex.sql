-- The ElmeVex database: only the tables and columns the parts read or write, plainest types.
-- Loaded by test.sh on every run, so each statement may run again on a filled database.
CREATE DATABASE IF NOT EXISTS elmevex CHARACTER SET utf8;
USE elmevex;
