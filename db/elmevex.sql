-- The ElmeVex database: only the tables and columns the parts read or write, plainest types.
-- Loaded by test.sh on every run, so each statement may run again on a filled database.
CREATE DATABASE IF NOT EXISTS elmevex CHARACTER SET utf8;
USE elmevex;

-- 018 JalroNia (EntradaNF fiscal module): the company, the inventory, incoming notes checked against tempnota, municipalities
CREATE TABLE IF NOT EXISTS empresa (id INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE empresa ADD COLUMN IF NOT EXISTS cnpj VARCHAR(20), ADD COLUMN IF NOT EXISTS ie VARCHAR(20),
  ADD COLUMN IF NOT EXISTS razao VARCHAR(100), ADD COLUMN IF NOT EXISTS endereco VARCHAR(100),
  ADD COLUMN IF NOT EXISTS numero VARCHAR(10), ADD COLUMN IF NOT EXISTS complemento VARCHAR(50),
  ADD COLUMN IF NOT EXISTS bairro VARCHAR(50), ADD COLUMN IF NOT EXISTS cidade VARCHAR(50),
  ADD COLUMN IF NOT EXISTS estado VARCHAR(2), ADD COLUMN IF NOT EXISTS cep VARCHAR(10), ADD COLUMN IF NOT EXISTS telefone VARCHAR(20);
CREATE TABLE IF NOT EXISTS matprima (Codigo INT AUTO_INCREMENT PRIMARY KEY, Descricao VARCHAR(100), Unidade VARCHAR(6),
  ncm VARCHAR(8), ajuste DECIMAL(15,3), preco DECIMAL(15,2));
CREATE TABLE IF NOT EXISTS nfeentrada (id INT AUTO_INCREMENT PRIMARY KEY, nNF VARCHAR(20), dhSaiEnt DATETIME,
  vOutro DECIMAL(15,2), vFrete DECIMAL(15,2));
CREATE TABLE IF NOT EXISTS infeentrada (id INT AUTO_INCREMENT PRIMARY KEY, nfeid INT, vProd DECIMAL(15,2),
  ICMSCST DECIMAL(15,2), IPIvIPI DECIMAL(15,2));
CREATE TABLE IF NOT EXISTS tempnota (nnfe VARCHAR(20), valornota DECIMAL(15,2));
CREATE TABLE IF NOT EXISTS municipio (codigo INT PRIMARY KEY, municipio VARCHAR(60), uf VARCHAR(2));
-- 003 CatracaLib with 007 Diversos (turnstile exit control)
CREATE TABLE IF NOT EXISTS cadcomanda (Numero int);
ALTER TABLE cadcomanda ADD COLUMN IF NOT EXISTS catraca varchar(20);
CREATE TABLE IF NOT EXISTS comanda (comanda int);
-- logs: CatracaCli inserts 5 values in this order (id, log, datahora, usuario, tipo)
CREATE TABLE IF NOT EXISTS logs (id int AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE logs ADD COLUMN IF NOT EXISTS log text, ADD COLUMN IF NOT EXISTS datahora datetime,
  ADD COLUMN IF NOT EXISTS usuario varchar(50), ADD COLUMN IF NOT EXISTS tipo varchar(50);
