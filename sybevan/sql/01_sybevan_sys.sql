-- sybevan_sys: the dealer server's system database (instances, versions, update packages, backup list, close-period log).
CREATE DATABASE IF NOT EXISTS sybevan_sys CHARACTER SET utf8mb4;
USE sybevan_sys;

CREATE TABLE corporate (
  cor_id VARCHAR(10) NOT NULL PRIMARY KEY,
  cor_name VARCHAR(100) NOT NULL
);

CREATE TABLE unit (
  cor_id VARCHAR(10) NOT NULL,
  uni_id VARCHAR(10) NOT NULL,
  uni_name VARCHAR(100) NOT NULL,
  PRIMARY KEY (cor_id, uni_id)
);

-- One row per module base database on this server; login lists them.
CREATE TABLE instance (
  db VARCHAR(64) NOT NULL PRIMARY KEY,
  db_alias VARCHAR(100) NOT NULL,
  cor_id VARCHAR(10) NOT NULL,
  uni_id VARCHAR(10) NOT NULL
);

-- Program versions; mod_id '' and sub_mod 'sybevan.exe' is the core.
CREATE TABLE sy_version (
  id VARCHAR(20) NOT NULL PRIMARY KEY,
  mod_id VARCHAR(10) NOT NULL DEFAULT '',
  sub_mod VARCHAR(50) NOT NULL,
  `version` VARCHAR(20) NOT NULL,
  remark VARCHAR(255),
  update_date DATETIME,
  is_must_update TINYINT UNSIGNED NOT NULL DEFAULT 0,
  bin_data LONGBLOB,
  url VARCHAR(255),
  KEY (mod_id, sub_mod)
);

-- Database update packages: db_dest lists the target period suffixes (yyyyMM) or sybevan_sys, separated by ';'.
CREATE TABLE sy_update (
  id VARCHAR(20) NOT NULL PRIMARY KEY,
  db_dest TEXT NOT NULL,
  dept VARCHAR(10),
  db_count INT NOT NULL DEFAULT 0,
  db_finish INT NOT NULL DEFAULT 0,
  data_bin LONGBLOB
);

-- Progress of each package on each database (status NULL, PROGRESS, UPDATED, FAIL, SKIP, EXC).
CREATE TABLE sy_update_c (
  id VARCHAR(20) NOT NULL,
  db VARCHAR(64) NOT NULL,
  `start` DATETIME,
  `end` DATETIME,
  stat_date DATETIME,
  status VARCHAR(10),
  remark TEXT,
  use_name VARCHAR(50),
  use_ip VARCHAR(45),
  PRIMARY KEY (id, db)
);

-- Module base databases that meldano updates.
CREATE TABLE sy_update_db (
  db VARCHAR(64) NOT NULL PRIMARY KEY
);

CREATE TABLE sy_backup_list (
  db VARCHAR(64) NOT NULL PRIMARY KEY,
  update_dt DATETIME,
  status VARCHAR(10)
);

CREATE TABLE sy_log_closeperiod (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  db VARCHAR(64) NOT NULL,
  period VARCHAR(50),
  userIBS VARCHAR(20),
  network VARCHAR(255),
  `date` DATETIME,
  backup_loc VARCHAR(255),
  status VARCHAR(10),
  KEY (`date`)
);

DELIMITER $$

-- The newest version of a module (p1 = mod_id) or of a program file (p2 = sub_mod); an empty argument matches any.
CREATE PROCEDURE SelectSyVersion(p1 VARCHAR(10), p2 VARCHAR(50))
BEGIN
  SELECT `version`, url, remark FROM sy_version
  WHERE (IFNULL(p1, '') = '' OR mod_id = p1) AND (IFNULL(p2, '') = '' OR sub_mod = p2)
  ORDER BY `version` DESC, update_date DESC;
END$$

DELIMITER ;
