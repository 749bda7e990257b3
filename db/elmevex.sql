-- The ElmeVex database: only the tables and columns the parts read or write, plainest types.
-- Loaded by test.sh on every run, so each statement may run again on a filled database.
CREATE DATABASE IF NOT EXISTS elmevex CHARACTER SET utf8;
USE elmevex;

-- 003 CatracaLib with 007 Diversos (turnstile exit control)
CREATE TABLE IF NOT EXISTS cadcomanda (Numero int);
ALTER TABLE cadcomanda ADD COLUMN IF NOT EXISTS catraca varchar(20);
CREATE TABLE IF NOT EXISTS comanda (comanda int);
-- logs: CatracaCli inserts 5 values in this order (id, log, datahora, usuario, tipo)
CREATE TABLE IF NOT EXISTS logs (id int AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE logs ADD COLUMN IF NOT EXISTS log text, ADD COLUMN IF NOT EXISTS datahora datetime,
  ADD COLUMN IF NOT EXISTS usuario varchar(50), ADD COLUMN IF NOT EXISTS tipo varchar(50);
