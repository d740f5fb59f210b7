-- System tables that FA.Global reads: options and the texts of each SysID (sysid 'SYS': common texts).
CREATE TABLE options (name varchar(32) PRIMARY KEY, val text NOT NULL DEFAULT '');
CREATE TABLE message (sysid varchar(32) NOT NULL, id varchar(8) NOT NULL, text_v text NOT NULL DEFAULT '', text_e text NOT NULL DEFAULT '', PRIMARY KEY (sysid, id));
-- Domains the program's SQL casts to, and inlist(value, 'a,b,c') that the branch filters call.
CREATE DOMAIN ud_float AS numeric(19,4);
CREATE DOMAIN ud_smallint AS smallint;
CREATE FUNCTION inlist(val text, list text) RETURNS boolean LANGUAGE sql IMMUTABLE AS
$$ SELECT coalesce(trim(val) = ANY (SELECT trim(x) FROM unnest(string_to_array(list, ',')) x), false) $$;
