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
-- 018 JalroNia, outgoing notes (NFsaida): the CFOP list of the CFOP dialog and the note's CFOP boxes
CREATE TABLE IF NOT EXISTS cfop (numero INT PRIMARY KEY, descricao VARCHAR(255));
INSERT IGNORE INTO cfop VALUES (1102, 'Compra para comercialização'), (1202, 'Devolução de venda de mercadoria'),
  (2102, 'Compra para comercialização'), (5102, 'Venda de mercadoria adquirida de terceiros'),
  (5202, 'Devolução de compra para comercialização'), (5405, 'Venda de mercadoria com ST'),
  (5910, 'Remessa em bonificação, doação ou brinde'), (5929, 'Lançamento de operação registrada em ECF'),
  (5949, 'Outra saída de mercadoria não especificada'), (6102, 'Venda de mercadoria adquirida de terceiros'),
  (6202, 'Devolução de compra para comercialização'), (6910, 'Remessa em bonificação, doação ou brinde');
-- 003 CatracaLib with 007 Diversos (turnstile exit control)
CREATE TABLE IF NOT EXISTS cadcomanda (Numero int);
ALTER TABLE cadcomanda ADD COLUMN IF NOT EXISTS catraca varchar(20);
CREATE TABLE IF NOT EXISTS comanda (comanda int);
-- logs: CatracaCli inserts 5 values in this order (id, log, datahora, usuario, tipo)
CREATE TABLE IF NOT EXISTS logs (id int AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE logs ADD COLUMN IF NOT EXISTS log text, ADD COLUMN IF NOT EXISTS datahora datetime,
  ADD COLUMN IF NOT EXISTS usuario varchar(50), ADD COLUMN IF NOT EXISTS tipo varchar(50);
-- 004 IFOODIntegration / 005 IFoodIntegracao (iFood order manager)
CREATE TABLE IF NOT EXISTS pos_ifood (terminal VARCHAR(50) PRIMARY KEY, pos_ifood VARCHAR(100), pos_senha VARCHAR(100),
  automatico TINYINT(1), notificacoes TINYINT(1));
CREATE TABLE IF NOT EXISTS sequencias (seqdelivery INT);
CREATE TABLE IF NOT EXISTS clientes (Codigo INT);
ALTER TABLE clientes ADD COLUMN IF NOT EXISTS Nome VARCHAR(100), ADD COLUMN IF NOT EXISTS CGC_CPF VARCHAR(20);
CREATE TABLE IF NOT EXISTS enderecos (id INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE enderecos ADD COLUMN IF NOT EXISTS idCliente INT, ADD COLUMN IF NOT EXISTS Titulo VARCHAR(50),
  ADD COLUMN IF NOT EXISTS Endereco VARCHAR(150), ADD COLUMN IF NOT EXISTS Bairro VARCHAR(100), ADD COLUMN IF NOT EXISTS CEP VARCHAR(20),
  ADD COLUMN IF NOT EXISTS Cidade VARCHAR(100), ADD COLUMN IF NOT EXISTS Estado VARCHAR(50), ADD COLUMN IF NOT EXISTS Referencia VARCHAR(255),
  ADD COLUMN IF NOT EXISTS Numero VARCHAR(20), ADD COLUMN IF NOT EXISTS Fone VARCHAR(100);
CREATE TABLE IF NOT EXISTS produtos (codigo INT PRIMARY KEY);
ALTER TABLE produtos ADD COLUMN IF NOT EXISTS tempopreparo INT, ADD COLUMN IF NOT EXISTS monitorado TINYINT(1) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS descricao2 VARCHAR(100), ADD COLUMN IF NOT EXISTS gifood VARCHAR(50), ADD COLUMN IF NOT EXISTS iifood VARCHAR(50);
CREATE TABLE IF NOT EXISTS condpgto (idCond INT PRIMARY KEY);
ALTER TABLE condpgto ADD COLUMN IF NOT EXISTS Descricao VARCHAR(100);
CREATE TABLE IF NOT EXISTS ifoodpgto (idifood VARCHAR(50));
ALTER TABLE ifoodpgto ADD COLUMN IF NOT EXISTS idpgto INT, ADD COLUMN IF NOT EXISTS tipo VARCHAR(50);
CREATE TABLE IF NOT EXISTS idelivery (idpedido INT);
ALTER TABLE idelivery ADD COLUMN IF NOT EXISTS idProduto INT, ADD COLUMN IF NOT EXISTS qtde INT, ADD COLUMN IF NOT EXISTS valor DECIMAL(10,2),
  ADD COLUMN IF NOT EXISTS desconto DECIMAL(10,2), ADD COLUMN IF NOT EXISTS Unidade VARCHAR(10), ADD COLUMN IF NOT EXISTS Obs VARCHAR(255),
  ADD COLUMN IF NOT EXISTS Lancado VARCHAR(50), ADD COLUMN IF NOT EXISTS status VARCHAR(50), ADD COLUMN IF NOT EXISTS tempoPreparo INT,
  ADD COLUMN IF NOT EXISTS idmeia VARCHAR(20), ADD COLUMN IF NOT EXISTS Descricao2 VARCHAR(100);
CREATE TABLE IF NOT EXISTS dpagamentos (Pedido INT);
ALTER TABLE dpagamentos ADD COLUMN IF NOT EXISTS Comanda INT, ADD COLUMN IF NOT EXISTS idCond INT, ADD COLUMN IF NOT EXISTS Tipo VARCHAR(100),
  ADD COLUMN IF NOT EXISTS Valor DECIMAL(10,2);
CREATE TABLE IF NOT EXISTS mdelivery (integracao VARCHAR(100));
CREATE TABLE IF NOT EXISTS Delivery (idPedido INT);
ALTER TABLE Delivery ADD COLUMN IF NOT EXISTS idCliente INT, ADD COLUMN IF NOT EXISTS pedido DATETIME, ADD COLUMN IF NOT EXISTS status VARCHAR(50),
  ADD COLUMN IF NOT EXISTS Lancado VARCHAR(50), ADD COLUMN IF NOT EXISTS enderecoid INT, ADD COLUMN IF NOT EXISTS Fone VARCHAR(100),
  ADD COLUMN IF NOT EXISTS taxentrega DECIMAL(10,2), ADD COLUMN IF NOT EXISTS StatusImp INT, ADD COLUMN IF NOT EXISTS Liberado INT,
  ADD COLUMN IF NOT EXISTS Endereco VARCHAR(150), ADD COLUMN IF NOT EXISTS Bairro VARCHAR(100), ADD COLUMN IF NOT EXISTS CEP VARCHAR(20),
  ADD COLUMN IF NOT EXISTS Cidade VARCHAR(100), ADD COLUMN IF NOT EXISTS Estado VARCHAR(50), ADD COLUMN IF NOT EXISTS Referencia VARCHAR(255),
  ADD COLUMN IF NOT EXISTS Numero VARCHAR(20), ADD COLUMN IF NOT EXISTS Origem VARCHAR(50), ADD COLUMN IF NOT EXISTS Titulo VARCHAR(50),
  ADD COLUMN IF NOT EXISTS Integracao VARCHAR(100), ADD COLUMN IF NOT EXISTS Troco DECIMAL(10,2), ADD COLUMN IF NOT EXISTS Pago INT,
  ADD COLUMN IF NOT EXISTS Pagamento VARCHAR(100), ADD COLUMN IF NOT EXISTS Observacao VARCHAR(255), ADD COLUMN IF NOT EXISTS TipoEntrega VARCHAR(50),
  ADD COLUMN IF NOT EXISTS LocalizerIfood VARCHAR(50), ADD COLUMN IF NOT EXISTS DataHoraEntrega DATETIME, ADD COLUMN IF NOT EXISTS DataHoraPreparo DATETIME,
  ADD COLUMN IF NOT EXISTS deliveryagendado INT, ADD COLUMN IF NOT EXISTS desCarIfood DECIMAL(10,2), ADD COLUMN IF NOT EXISTS desCarRest DECIMAL(10,2),
  ADD COLUMN IF NOT EXISTS descItemIfood DECIMAL(10,2), ADD COLUMN IF NOT EXISTS descItemRest DECIMAL(10,2), ADD COLUMN IF NOT EXISTS descDeliIfood DECIMAL(10,2),
  ADD COLUMN IF NOT EXISTS descDeliRest DECIMAL(10,2), ADD COLUMN IF NOT EXISTS TotalIfood DECIMAL(10,2), ADD COLUMN IF NOT EXISTS PedidoIfood VARCHAR(50);
CREATE TABLE IF NOT EXISTS ifoodstatus (id INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE ifoodstatus ADD COLUMN IF NOT EXISTS idifood VARCHAR(100), ADD COLUMN IF NOT EXISTS descricao VARCHAR(50),
  ADD COLUMN IF NOT EXISTS status INT, ADD COLUMN IF NOT EXISTS dataCadastro DATETIME;
-- 014 EvvoVik (VALRALIN UaiRango)
CREATE TABLE IF NOT EXISTS uairangoconfig (tokensys varchar(255), automatico varchar(1), notificacao varchar(1),
  statusPuxaPedidos varchar(100), tempoPuxaPedidos varchar(10), link varchar(255));
CREATE TABLE IF NOT EXISTS uairangolojas (id_estabelecimento varchar(20) PRIMARY KEY, token varchar(255));
CREATE TABLE IF NOT EXISTS uairangotoken (token varchar(255), access_token varchar(255), refresh_token varchar(255),
  expiraem datetime, datacadastro datetime DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE IF NOT EXISTS uairangopedidos (cod_pedido varchar(50) PRIMARY KEY, tipo_entrega varchar(50), data datetime,
  id_estabelecimento varchar(20), cabecalho text, status varchar(20) NOT NULL DEFAULT 'pendente',
  concluir varchar(1) NOT NULL DEFAULT '0', completo mediumtext NOT NULL DEFAULT '', user_name varchar(255) NOT NULL DEFAULT '',
  datacadastro datetime);
CREATE TABLE IF NOT EXISTS uai_rango_pedidos (idpedido varchar(50) PRIMARY KEY, cod_pedido varchar(50), data varchar(50),
  tipo_entrega varchar(50), categoria_pagamento varchar(100), forma_pagamento varchar(100), valor_total varchar(20),
  observacao text, taxa_entrega varchar(20), nome_taxa_entrega varchar(100), status varchar(20), status_description varchar(100),
  cupom_codigo varchar(50), cupom_tipo varchar(50), cupom_valor varchar(20), cupom_desconto varchar(20), cliente_nome varchar(255),
  cliente_cpf varchar(20), cliente_email varchar(255), cliente_telefone varchar(50), endereco_rua varchar(255),
  endereco_numero varchar(20), endereco_comp varchar(255), endereco_lat varchar(30), endereco_long varchar(30));
CREATE TABLE IF NOT EXISTS uai_rango_pedidos_itens (idpedido varchar(50), cod_pedido varchar(50), tipo varchar(50), nome varchar(255),
  codigo varchar(50), quantidade varchar(20), unitario varchar(20), total_item varchar(20), observacao text, observacao_adicional text);
CREATE TABLE IF NOT EXISTS Delivery (idPedido int PRIMARY KEY);
ALTER TABLE Delivery ADD COLUMN IF NOT EXISTS idCliente int, ADD COLUMN IF NOT EXISTS pedido datetime,
  ADD COLUMN IF NOT EXISTS status varchar(50), ADD COLUMN IF NOT EXISTS Lancado varchar(50), ADD COLUMN IF NOT EXISTS enderecoid int,
  ADD COLUMN IF NOT EXISTS Fone varchar(50), ADD COLUMN IF NOT EXISTS taxentrega decimal(10,2), ADD COLUMN IF NOT EXISTS StatusImp int,
  ADD COLUMN IF NOT EXISTS Liberado int, ADD COLUMN IF NOT EXISTS Origem varchar(50), ADD COLUMN IF NOT EXISTS Titulo varchar(50),
  ADD COLUMN IF NOT EXISTS Endereco varchar(255), ADD COLUMN IF NOT EXISTS Bairro varchar(100), ADD COLUMN IF NOT EXISTS CEP varchar(20),
  ADD COLUMN IF NOT EXISTS Cidade varchar(100), ADD COLUMN IF NOT EXISTS Estado varchar(50), ADD COLUMN IF NOT EXISTS Referencia varchar(255),
  ADD COLUMN IF NOT EXISTS Numero varchar(20), ADD COLUMN IF NOT EXISTS Integracao varchar(50), ADD COLUMN IF NOT EXISTS Troco decimal(10,2),
  ADD COLUMN IF NOT EXISTS Pago int, ADD COLUMN IF NOT EXISTS Pagamento varchar(100), ADD COLUMN IF NOT EXISTS Observacao text,
  ADD COLUMN IF NOT EXISTS TipoEntrega varchar(50), ADD COLUMN IF NOT EXISTS uairangopedido varchar(50),
  ADD COLUMN IF NOT EXISTS uairangoloja varchar(20);
CREATE TABLE IF NOT EXISTS idelivery (idpedido int);
ALTER TABLE idelivery ADD COLUMN IF NOT EXISTS idProduto int, ADD COLUMN IF NOT EXISTS qtde int, ADD COLUMN IF NOT EXISTS valor decimal(10,2),
  ADD COLUMN IF NOT EXISTS desconto decimal(10,2), ADD COLUMN IF NOT EXISTS Unidade varchar(10), ADD COLUMN IF NOT EXISTS Obs text,
  ADD COLUMN IF NOT EXISTS Lancado varchar(50), ADD COLUMN IF NOT EXISTS status varchar(50), ADD COLUMN IF NOT EXISTS tempoPreparo int,
  ADD COLUMN IF NOT EXISTS idmeia varchar(20), ADD COLUMN IF NOT EXISTS Descricao2 varchar(255);
CREATE TABLE IF NOT EXISTS dpagamentos (Pedido int);
ALTER TABLE dpagamentos ADD COLUMN IF NOT EXISTS Comanda int, ADD COLUMN IF NOT EXISTS idCond int, ADD COLUMN IF NOT EXISTS Tipo varchar(50),
  ADD COLUMN IF NOT EXISTS Valor decimal(10,2);
CREATE TABLE IF NOT EXISTS clientes (Codigo int PRIMARY KEY);
ALTER TABLE clientes ADD COLUMN IF NOT EXISTS Nome varchar(255), ADD COLUMN IF NOT EXISTS Telefone varchar(50),
  ADD COLUMN IF NOT EXISTS email varchar(255);
CREATE TABLE IF NOT EXISTS enderecos (id int AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE enderecos ADD COLUMN IF NOT EXISTS idCliente int, ADD COLUMN IF NOT EXISTS Titulo varchar(50),
  ADD COLUMN IF NOT EXISTS Endereco varchar(255), ADD COLUMN IF NOT EXISTS Bairro varchar(100), ADD COLUMN IF NOT EXISTS CEP varchar(20),
  ADD COLUMN IF NOT EXISTS Cidade varchar(100), ADD COLUMN IF NOT EXISTS Estado varchar(50), ADD COLUMN IF NOT EXISTS Referencia varchar(255),
  ADD COLUMN IF NOT EXISTS Numero varchar(20), ADD COLUMN IF NOT EXISTS Fone varchar(50);
CREATE TABLE IF NOT EXISTS sequencias (seqdelivery int);
ALTER TABLE sequencias ADD COLUMN IF NOT EXISTS seqdelivery int;
INSERT INTO sequencias (seqdelivery) SELECT 0 FROM DUAL WHERE NOT EXISTS (SELECT * FROM sequencias);
CREATE TABLE IF NOT EXISTS produtos (Codigo int PRIMARY KEY);
ALTER TABLE produtos ADD COLUMN IF NOT EXISTS tempopreparo int, ADD COLUMN IF NOT EXISTS monitorado tinyint(1),
  ADD COLUMN IF NOT EXISTS descricao2 varchar(255);
-- 012 VALRALINOiMenu (MelreLix, OiMenu integrator)
CREATE TABLE IF NOT EXISTS oimenuconfig (id INT PRIMARY KEY, token VARCHAR(255));
CREATE TABLE IF NOT EXISTS oimenupedidos (id VARCHAR(50) PRIMARY KEY, data VARCHAR(40), mesa VARCHAR(20), comanda VARCHAR(20),
  completo TEXT, status VARCHAR(20));
CREATE TABLE IF NOT EXISTS oimenueventos (id INT AUTO_INCREMENT PRIMARY KEY, mesa VARCHAR(20), tipo VARCHAR(20));
CREATE TABLE IF NOT EXISTS comanda (Comanda INT);
ALTER TABLE comanda ADD COLUMN IF NOT EXISTS senha INT, ADD COLUMN IF NOT EXISTS idPedido INT,
  ADD COLUMN IF NOT EXISTS Garcon VARCHAR(50), ADD COLUMN IF NOT EXISTS Inicio DATETIME, ADD COLUMN IF NOT EXISTS Mesa INT,
  ADD COLUMN IF NOT EXISTS Couvert INT, ADD COLUMN IF NOT EXISTS Servico INT, ADD COLUMN IF NOT EXISTS Ocupantes INT,
  ADD COLUMN IF NOT EXISTS Status INT;
CREATE TABLE IF NOT EXISTS itemcomanda (Comanda INT);
ALTER TABLE itemcomanda ADD COLUMN IF NOT EXISTS idProduto VARCHAR(20), ADD COLUMN IF NOT EXISTS qtde DECIMAL(10,3),
  ADD COLUMN IF NOT EXISTS Valor DECIMAL(10,2), ADD COLUMN IF NOT EXISTS desconto DECIMAL(10,2),
  ADD COLUMN IF NOT EXISTS Unidade VARCHAR(5), ADD COLUMN IF NOT EXISTS Obs VARCHAR(255), ADD COLUMN IF NOT EXISTS Lancado VARCHAR(20),
  ADD COLUMN IF NOT EXISTS Status VARCHAR(20), ADD COLUMN IF NOT EXISTS tempoPreparo VARCHAR(10),
  ADD COLUMN IF NOT EXISTS idmeia VARCHAR(20), ADD COLUMN IF NOT EXISTS oimenuid VARCHAR(50), ADD COLUMN IF NOT EXISTS DataHora DATETIME,
  ADD COLUMN IF NOT EXISTS Descricao2 VARCHAR(100);
CREATE TABLE IF NOT EXISTS sequencias (SeqComanda INT DEFAULT 0);
ALTER TABLE sequencias ADD COLUMN IF NOT EXISTS SeqComanda INT DEFAULT 0;
INSERT INTO sequencias (SeqComanda) SELECT 0 FROM DUAL WHERE NOT EXISTS (SELECT * FROM sequencias);
CREATE TABLE IF NOT EXISTS produtos (Codigo INT);
ALTER TABLE produtos ADD COLUMN IF NOT EXISTS descricao VARCHAR(100), ADD COLUMN IF NOT EXISTS Preco_v DECIMAL(10,2),
  ADD COLUMN IF NOT EXISTS ativo VARCHAR(1), ADD COLUMN IF NOT EXISTS tempopreparo INT, ADD COLUMN IF NOT EXISTS monitorado INT,
  ADD COLUMN IF NOT EXISTS descricao2 VARCHAR(100);
-- 008 EvviRel (VALRALIN AiqFome): contas, tokens, lojas e pedidos do integrador
CREATE TABLE IF NOT EXISTS aiqconfig (id INT PRIMARY KEY, usuario VARCHAR(100), senha VARCHAR(100));
CREATE TABLE IF NOT EXISTS aiqtoken (idconfig INT PRIMARY KEY, access_token TEXT, expires_in INT, refresh_expires_in INT,
  refresh_token TEXT, token_type VARCHAR(20), user_token TEXT, expiraem DATETIME, datacadastro DATETIME DEFAULT NOW());
CREATE TABLE IF NOT EXISTS aiqlojas (id INT PRIMARY KEY, name VARCHAR(100), status VARCHAR(20), city_name VARCHAR(100),
  uf VARCHAR(2), idconfig INT, datacadastro DATETIME DEFAULT NOW());
CREATE TABLE IF NOT EXISTS aiqpedidos (order_id VARCHAR(20) PRIMARY KEY, user_name VARCHAR(100), order_is_pickup INT,
  created_at DATETIME, store_name VARCHAR(100), idconfig INT, status VARCHAR(20), concluir VARCHAR(1) DEFAULT '0',
  completo TEXT, store_id INT, datacadastro DATETIME DEFAULT NOW());
-- 008: tabelas do ELMEVEX que a importação do pedido grava
CREATE TABLE IF NOT EXISTS sequencias (seqdelivery INT);
INSERT INTO sequencias (seqdelivery) SELECT 0 FROM DUAL WHERE NOT EXISTS (SELECT * FROM sequencias);
CREATE TABLE IF NOT EXISTS clientes (Codigo INT);
ALTER TABLE clientes ADD COLUMN IF NOT EXISTS Nome VARCHAR(100), ADD COLUMN IF NOT EXISTS Telefone VARCHAR(30),
  ADD COLUMN IF NOT EXISTS email VARCHAR(100);
CREATE TABLE IF NOT EXISTS enderecos (id INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE enderecos ADD COLUMN IF NOT EXISTS idCliente INT, ADD COLUMN IF NOT EXISTS Titulo VARCHAR(30),
  ADD COLUMN IF NOT EXISTS Endereco VARCHAR(150), ADD COLUMN IF NOT EXISTS Bairro VARCHAR(100), ADD COLUMN IF NOT EXISTS CEP VARCHAR(10),
  ADD COLUMN IF NOT EXISTS Cidade VARCHAR(100), ADD COLUMN IF NOT EXISTS Estado VARCHAR(2), ADD COLUMN IF NOT EXISTS Referencia VARCHAR(150),
  ADD COLUMN IF NOT EXISTS Numero VARCHAR(20), ADD COLUMN IF NOT EXISTS Fone VARCHAR(30);
CREATE TABLE IF NOT EXISTS produtos (Codigo INT);
ALTER TABLE produtos ADD COLUMN IF NOT EXISTS tempopreparo INT, ADD COLUMN IF NOT EXISTS monitorado TINYINT(1),
  ADD COLUMN IF NOT EXISTS descricao2 VARCHAR(100);
CREATE TABLE IF NOT EXISTS Delivery (idPedido INT);
ALTER TABLE Delivery ADD COLUMN IF NOT EXISTS idCliente INT, ADD COLUMN IF NOT EXISTS pedido DATETIME, ADD COLUMN IF NOT EXISTS status VARCHAR(30),
  ADD COLUMN IF NOT EXISTS Lancado VARCHAR(30), ADD COLUMN IF NOT EXISTS enderecoid INT, ADD COLUMN IF NOT EXISTS Fone VARCHAR(30),
  ADD COLUMN IF NOT EXISTS taxentrega DECIMAL(10,2), ADD COLUMN IF NOT EXISTS StatusImp INT, ADD COLUMN IF NOT EXISTS Liberado INT,
  ADD COLUMN IF NOT EXISTS Origem VARCHAR(30), ADD COLUMN IF NOT EXISTS Titulo VARCHAR(30), ADD COLUMN IF NOT EXISTS Endereco VARCHAR(150),
  ADD COLUMN IF NOT EXISTS Bairro VARCHAR(100), ADD COLUMN IF NOT EXISTS CEP VARCHAR(10), ADD COLUMN IF NOT EXISTS Cidade VARCHAR(100),
  ADD COLUMN IF NOT EXISTS Estado VARCHAR(2), ADD COLUMN IF NOT EXISTS Referencia VARCHAR(150), ADD COLUMN IF NOT EXISTS Numero VARCHAR(20),
  ADD COLUMN IF NOT EXISTS Integracao VARCHAR(50), ADD COLUMN IF NOT EXISTS Troco DECIMAL(10,2), ADD COLUMN IF NOT EXISTS Pago INT,
  ADD COLUMN IF NOT EXISTS Pagamento VARCHAR(50), ADD COLUMN IF NOT EXISTS Observacao TEXT, ADD COLUMN IF NOT EXISTS TipoEntrega VARCHAR(30),
  ADD COLUMN IF NOT EXISTS aiqpedido VARCHAR(20), ADD COLUMN IF NOT EXISTS aiqloja VARCHAR(20);
CREATE TABLE IF NOT EXISTS idelivery (idpedido INT);
ALTER TABLE idelivery ADD COLUMN IF NOT EXISTS idProduto INT, ADD COLUMN IF NOT EXISTS qtde INT, ADD COLUMN IF NOT EXISTS valor DECIMAL(10,2),
  ADD COLUMN IF NOT EXISTS desconto DECIMAL(10,2), ADD COLUMN IF NOT EXISTS Unidade VARCHAR(5), ADD COLUMN IF NOT EXISTS Obs TEXT,
  ADD COLUMN IF NOT EXISTS Lancado VARCHAR(30), ADD COLUMN IF NOT EXISTS status VARCHAR(30), ADD COLUMN IF NOT EXISTS tempoPreparo VARCHAR(10),
  ADD COLUMN IF NOT EXISTS idmeia VARCHAR(10), ADD COLUMN IF NOT EXISTS Descricao2 VARCHAR(100);
CREATE TABLE IF NOT EXISTS dpagamentos (Pedido INT);
ALTER TABLE dpagamentos ADD COLUMN IF NOT EXISTS Comanda INT, ADD COLUMN IF NOT EXISTS idCond INT, ADD COLUMN IF NOT EXISTS Tipo VARCHAR(30),
  ADD COLUMN IF NOT EXISTS Valor DECIMAL(10,2);
