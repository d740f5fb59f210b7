-- System tables that FA.Global reads: options and the texts of each SysID (sysid 'SYS': common texts).
CREATE TABLE options (name varchar(32) PRIMARY KEY, val text NOT NULL DEFAULT '');
CREATE TABLE message (sysid varchar(32) NOT NULL, id varchar(8) NOT NULL, text_v text NOT NULL DEFAULT '', text_e text NOT NULL DEFAULT '', PRIMARY KEY (sysid, id));
