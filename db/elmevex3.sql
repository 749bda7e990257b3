-- elmevex3: the central ElmeVex database on the company's server (db.remote-config.example), where 016 looks up the
-- online database of a terminal by its serial. Its stand-in is this database on the local MariaDB
-- (016's config.ini: [ElmeVex] IPServidorVALRALIN). Loaded by test.sh on every run.
CREATE DATABASE IF NOT EXISTS elmevex3 CHARACTER SET utf8;
USE elmevex3;
CREATE TABLE IF NOT EXISTS terminais (serial VARCHAR(100), idCliente INT);
CREATE TABLE IF NOT EXISTS usuarios (id INT, ipbanco VARCHAR(100), banco VARCHAR(100), usuariobanco VARCHAR(100), senhabanco VARCHAR(100));
