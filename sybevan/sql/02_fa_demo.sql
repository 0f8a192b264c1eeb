-- fa_demo: the base database of module FA (named in config.ini and sybevan_sys.instance.db).
-- DbUtil.ClosePeriod copies every routine and trigger into the period copies <base>yyyyMM through MySql.Data,
-- which takes a bare @name in their text for a command parameter: user variables are written @`name` there.
CREATE DATABASE IF NOT EXISTS fa_demo CHARACTER SET utf8mb4;
USE fa_demo;

-- The periods of this database; the active one is the period worked in, the last one is the end period.
CREATE TABLE period (
  period DATE NOT NULL PRIMARY KEY,
  is_active TINYINT UNSIGNED NOT NULL DEFAULT 0
);

-- The dealer that GetProfile returns.
CREATE TABLE sy_profile (
  cor_id VARCHAR(10) NOT NULL,
  uni_id VARCHAR(10) NOT NULL,
  dealer_code VARCHAR(20) NOT NULL,
  dealer_name VARCHAR(100) NOT NULL,
  address VARCHAR(255),
  phone VARCHAR(50),
  fax VARCHAR(50),
  city VARCHAR(50),
  npwp VARCHAR(30),
  brand VARCHAR(50),
  PRIMARY KEY (cor_id, uni_id)
);

-- Settings read by GetSetting; use_val names the column that holds the value (CHR, BOL, INT, TXT).
CREATE TABLE sy_setting (
  id VARCHAR(50) NOT NULL PRIMARY KEY,
  use_val CHAR(3) NOT NULL,
  val_chr VARCHAR(255),
  val_bol TINYINT UNSIGNED,
  val_int INT,
  val_txt TEXT,
  remark VARCHAR(255)
);

CREATE TABLE sy_module (
  mod_id VARCHAR(10) NOT NULL PRIMARY KEY,
  mod_name VARCHAR(100) NOT NULL
);

-- Menus and the rights below them; is_* tell which rights a menu offers.
CREATE TABLE sy_menu (
  mod_id VARCHAR(10) NOT NULL,
  mnu_id VARCHAR(30) NOT NULL,
  par_id VARCHAR(30),
  mnu_name VARCHAR(100) NOT NULL,
  seq INT NOT NULL DEFAULT 0,
  is_visible TINYINT UNSIGNED NOT NULL DEFAULT 1,
  is_selectable TINYINT UNSIGNED NOT NULL DEFAULT 0,
  is_insertable TINYINT UNSIGNED NOT NULL DEFAULT 0,
  is_deletable TINYINT UNSIGNED NOT NULL DEFAULT 0,
  is_updatable TINYINT UNSIGNED NOT NULL DEFAULT 0,
  is_executable TINYINT UNSIGNED NOT NULL DEFAULT 0,
  is_printable TINYINT UNSIGNED NOT NULL DEFAULT 0,
  PRIMARY KEY (mod_id, mnu_id)
);

-- Titles (jabatan) and their rights on menus, reports and journals.
CREATE TABLE sy_title (
  mod_id VARCHAR(10) NOT NULL,
  title VARCHAR(30) NOT NULL,
  remark VARCHAR(255),
  PRIMARY KEY (mod_id, title)
);

CREATE TABLE sy_title_menu (
  mod_id VARCHAR(10) NOT NULL,
  title VARCHAR(30) NOT NULL,
  mnu_id VARCHAR(30) NOT NULL,
  can_select TINYINT UNSIGNED NOT NULL DEFAULT 0,
  can_update TINYINT UNSIGNED NOT NULL DEFAULT 0,
  can_execute TINYINT UNSIGNED NOT NULL DEFAULT 0,
  can_print TINYINT UNSIGNED NOT NULL DEFAULT 0,
  PRIMARY KEY (mod_id, title, mnu_id),
  FOREIGN KEY (mod_id, title) REFERENCES sy_title (mod_id, title) ON DELETE CASCADE ON UPDATE CASCADE
);

CREATE TABLE sy_report (
  mod_id VARCHAR(10) NOT NULL,
  rpt_id VARCHAR(30) NOT NULL,
  rpt_name VARCHAR(100) NOT NULL,
  PRIMARY KEY (mod_id, rpt_id)
);

CREATE TABLE sy_title_report (
  mod_id VARCHAR(10) NOT NULL,
  title VARCHAR(30) NOT NULL,
  rpt_id VARCHAR(30) NOT NULL,
  can_print TINYINT UNSIGNED NOT NULL DEFAULT 0,
  PRIMARY KEY (mod_id, title, rpt_id),
  FOREIGN KEY (mod_id, title) REFERENCES sy_title (mod_id, title) ON DELETE CASCADE ON UPDATE CASCADE
);

CREATE TABLE ms_jurnal (
  jur_id VARCHAR(10) NOT NULL PRIMARY KEY,
  jur_name VARCHAR(100) NOT NULL
);

CREATE TABLE sy_title_jurnal (
  mod_id VARCHAR(10) NOT NULL,
  title VARCHAR(30) NOT NULL,
  jur_id VARCHAR(10) NOT NULL,
  can_select TINYINT UNSIGNED NOT NULL DEFAULT 0,
  can_update TINYINT UNSIGNED NOT NULL DEFAULT 0,
  PRIMARY KEY (mod_id, title, jur_id),
  FOREIGN KEY (mod_id, title) REFERENCES sy_title (mod_id, title) ON DELETE CASCADE ON UPDATE CASCADE
);

-- Users; pwd holds SHA2(password, 256).
CREATE TABLE sy_user (
  use_id VARCHAR(20) NOT NULL PRIMARY KEY,
  use_name VARCHAR(100) NOT NULL,
  pwd CHAR(64) NOT NULL,
  is_active TINYINT UNSIGNED NOT NULL DEFAULT 1
);

-- The title of a user in a module.
CREATE TABLE sy_user_module (
  use_id VARCHAR(20) NOT NULL,
  mod_id VARCHAR(10) NOT NULL,
  title VARCHAR(30) NOT NULL,
  PRIMARY KEY (use_id, mod_id),
  FOREIGN KEY (use_id) REFERENCES sy_user (use_id) ON DELETE CASCADE ON UPDATE CASCADE,
  FOREIGN KEY (mod_id, title) REFERENCES sy_title (mod_id, title) ON UPDATE CASCADE
);

-- Rights given to one user beside those of the title.
CREATE TABLE sy_user_menu (
  use_id VARCHAR(20) NOT NULL,
  mod_id VARCHAR(10) NOT NULL,
  mnu_id VARCHAR(30) NOT NULL,
  can_select TINYINT UNSIGNED NOT NULL DEFAULT 0,
  can_update TINYINT UNSIGNED NOT NULL DEFAULT 0,
  can_execute TINYINT UNSIGNED NOT NULL DEFAULT 0,
  can_print TINYINT UNSIGNED NOT NULL DEFAULT 0,
  PRIMARY KEY (use_id, mod_id, mnu_id),
  FOREIGN KEY (use_id) REFERENCES sy_user (use_id) ON DELETE CASCADE ON UPDATE CASCADE
);

-- ISO document number printed on each report.
CREATE TABLE sy_iso (
  rpt_id VARCHAR(30) NOT NULL PRIMARY KEY,
  iso_id VARCHAR(50) NOT NULL
);

-- The dealer's code at each main spare-part supplier.
CREATE TABLE ms_sup_sp_main (
  main_sup_id VARCHAR(20) NOT NULL PRIMARY KEY,
  main_code VARCHAR(20) NOT NULL
);

-- Tax invoice number ranges per division; login.cs reads the columns by position, so their order is fixed.
CREATE TABLE ms_nofa_dvs (
  nofa_id INT NOT NULL PRIMARY KEY,
  cor_id VARCHAR(10) NOT NULL,
  uni_id VARCHAR(10) NOT NULL,
  dvs VARCHAR(10) NOT NULL,
  batch VARCHAR(10) NOT NULL,
  `year` INT NOT NULL,
  number_start VARCHAR(20) NOT NULL,
  number_end VARCHAR(20) NOT NULL,
  spare INT NOT NULL DEFAULT 0,
  last_number VARCHAR(20)
);

-- Chart of accounts; year-end closing needs the accounts ending in .300 and .310.1.
CREATE TABLE ms_account (
  acc_id VARCHAR(20) NOT NULL PRIMARY KEY,
  acc_name VARCHAR(100) NOT NULL,
  is_header TINYINT UNSIGNED NOT NULL DEFAULT 0
);

CREATE TABLE ms_dept (
  dep_id VARCHAR(10) NOT NULL PRIMARY KEY,
  dep_name VARCHAR(100) NOT NULL
);

-- Cash boxes and bank accounts (type CASH or BANK).
CREATE TABLE ms_bank (
  ban_id VARCHAR(10) NOT NULL PRIMARY KEY,
  ban_name VARCHAR(100) NOT NULL,
  `type` VARCHAR(4) NOT NULL
);

-- Customers; amt_ar is the open receivable that RepostAr posts.
CREATE TABLE ms_customer (
  cus_id VARCHAR(20) NOT NULL PRIMARY KEY,
  cus_name VARCHAR(100) NOT NULL,
  address VARCHAR(255),
  phone VARCHAR(50),
  amt_ar DECIMAL(18,2) NOT NULL DEFAULT 0
);

-- Customer invoices; amt_paid and amt_due count the validated, not cancelled payments (ArnPaid).
CREATE TABLE fa_arn (
  arn_id VARCHAR(20) NOT NULL PRIMARY KEY,
  cus_id VARCHAR(20) NOT NULL,
  `date` DATE NOT NULL,
  date_due DATE NOT NULL,
  amt DECIMAL(18,2) NOT NULL DEFAULT 0,
  amt_paid DECIMAL(18,2) NOT NULL DEFAULT 0,
  amt_due DECIMAL(18,2) NOT NULL DEFAULT 0,
  remark VARCHAR(255),
  KEY (cus_id)
);

-- Customer payments: amt_c is paid on invoices, amt_a adjusted, amt = amt_c - amt_a is received.
CREATE TABLE fa_pyc (
  pyc_id VARCHAR(20) NOT NULL PRIMARY KEY,
  mod_id VARCHAR(10),
  `date` DATETIME,
  date_acc DATE,
  method VARCHAR(15),
  ban_id VARCHAR(10),
  giro_no VARCHAR(30),
  giro_duedate DATE,
  cus_id VARCHAR(20),
  dep_id VARCHAR(10),
  ref_no VARCHAR(50),
  card_no VARCHAR(30),
  card_holder VARCHAR(100),
  card_bank VARCHAR(50),
  amt DECIMAL(18,2) NOT NULL DEFAULT 0,
  amt_c DECIMAL(18,2) NOT NULL DEFAULT 0,
  amt_a DECIMAL(18,2) NOT NULL DEFAULT 0,
  update_at DATETIME,
  update_by VARCHAR(20),
  cnt_print INT NOT NULL DEFAULT 0,
  valid_use_id VARCHAR(20),
  valid_date DATETIME,
  valid_remark VARCHAR(255),
  is_revise TINYINT UNSIGNED NOT NULL DEFAULT 0,
  revise_use_id VARCHAR(20),
  revise_dt DATETIME,
  revise_reason VARCHAR(255),
  is_cancel TINYINT UNSIGNED NOT NULL DEFAULT 0,
  cancel_use_id VARCHAR(20),
  cancel_dt DATETIME,
  cancel_reason VARCHAR(255),
  auth_use_id VARCHAR(20),
  auth_dt DATETIME,
  auth_reason VARCHAR(255),
  trigger_print TINYINT UNSIGNED NOT NULL DEFAULT 0,
  child_trigger TINYINT UNSIGNED NOT NULL DEFAULT 0,
  trigger_valid TINYINT UNSIGNED NOT NULL DEFAULT 0,
  trigger_revise TINYINT UNSIGNED NOT NULL DEFAULT 0,
  trigger_cancel TINYINT UNSIGNED NOT NULL DEFAULT 0,
  KEY (mod_id, `date`)
);

CREATE TABLE fa_pyc_c (
  pyc_id VARCHAR(20) NOT NULL,
  arn_id VARCHAR(20) NOT NULL,
  amt DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (pyc_id, arn_id),
  KEY (arn_id),
  FOREIGN KEY (pyc_id) REFERENCES fa_pyc (pyc_id) ON DELETE CASCADE ON UPDATE CASCADE
);

CREATE TABLE fa_pyc_a (
  pyc_id VARCHAR(20) NOT NULL,
  acc_id VARCHAR(20) NOT NULL,
  remark VARCHAR(255),
  amt DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (pyc_id, acc_id),
  FOREIGN KEY (pyc_id) REFERENCES fa_pyc (pyc_id) ON DELETE CASCADE ON UPDATE CASCADE
);

-- Payments by giro or card (TOP), cleared later: status '' until cleared, amt_net = amt less per_fee percent.
CREATE TABLE fa_pyc_top LIKE fa_pyc;
ALTER TABLE fa_pyc_top
  ADD amt_net DECIMAL(18,2) NOT NULL DEFAULT 0 AFTER amt_a,
  ADD is_revise_stat TINYINT UNSIGNED NOT NULL DEFAULT 0 AFTER revise_reason,
  ADD status VARCHAR(10) NOT NULL DEFAULT '' AFTER is_revise_stat,
  ADD date_clear DATE AFTER status,
  ADD ban_clear VARCHAR(10) AFTER date_clear,
  ADD per_fee DECIMAL(5,2) NOT NULL DEFAULT 0 AFTER ban_clear,
  ADD trigger_clear TINYINT UNSIGNED NOT NULL DEFAULT 0;

CREATE TABLE fa_pyc_top_c LIKE fa_pyc_c;
ALTER TABLE fa_pyc_top_c ADD FOREIGN KEY (pyc_id) REFERENCES fa_pyc_top (pyc_id) ON DELETE CASCADE ON UPDATE CASCADE;
CREATE TABLE fa_pyc_top_a LIKE fa_pyc_a;
ALTER TABLE fa_pyc_top_a ADD FOREIGN KEY (pyc_id) REFERENCES fa_pyc_top (pyc_id) ON DELETE CASCADE ON UPDATE CASCADE;

DELIMITER $$

-- Refuses: keeps the text for GetErrMsg and raises it.
CREATE PROCEDURE RaiseError(pmsg VARCHAR(255))
BEGIN
  SET @`err_msg` = pmsg;
  SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = pmsg;
END$$

-- The last refusal of this session ('' when none); reading it clears it.
CREATE PROCEDURE GetErrMsg()
BEGIN
  SELECT CAST(IFNULL(@`err_msg`, '') AS CHAR(255)) AS err_msg;
  SET @`err_msg` = NULL;
END$$

-- A row for a matching user id and password (none for a wrong pair); vis_active 0 for an inactive user.
CREATE PROCEDURE Login(puse_id VARCHAR(20), ppwd VARCHAR(100))
BEGIN
  SELECT use_id, use_name, is_active AS vis_active FROM sy_user
  WHERE use_id = puse_id AND pwd = SHA2(ppwd, 256);
END$$

CREATE PROCEDURE GetProfile(pmod_id VARCHAR(10))
BEGIN
  SELECT (SELECT MAX(period) FROM period WHERE is_active = 1) AS period_current,
    (SELECT MAX(period) FROM period) AS period_end,
    dealer_name, dealer_code, address, phone, fax, city, cor_id, uni_id, npwp, brand
  FROM sy_profile LIMIT 1;
END$$

-- The menus a user may open in a module (by title or by own rights), comma separated.
CREATE PROCEDURE GetUserMenu(puse_id VARCHAR(20), pmod_id VARCHAR(10))
BEGIN
  SELECT IFNULL(GROUP_CONCAT(m.mnu_id ORDER BY m.seq, m.mnu_id), '') AS menu FROM sy_menu m
  WHERE m.mod_id = pmod_id AND (
    EXISTS (SELECT 1 FROM sy_user_module u JOIN sy_title_menu t ON t.mod_id = u.mod_id AND t.title = u.title
      WHERE u.use_id = puse_id AND u.mod_id = pmod_id AND t.mnu_id = m.mnu_id AND t.can_select + t.can_execute > 0)
    OR EXISTS (SELECT 1 FROM sy_user_menu x
      WHERE x.use_id = puse_id AND x.mod_id = pmod_id AND x.mnu_id = m.mnu_id AND x.can_select + x.can_execute > 0));
END$$

CREATE PROCEDURE GetVisibleMenu()
BEGIN
  SELECT IFNULL(GROUP_CONCAT(mnu_id ORDER BY mod_id, seq, mnu_id), '') AS menu FROM sy_menu WHERE is_visible = 1;
END$$

CREATE PROCEDURE GetSetting()
BEGIN
  SELECT id, use_val, val_chr, val_bol, val_int, val_txt FROM sy_setting;
END$$

CREATE PROCEDURE GetDbInfo()
BEGIN
  SELECT MIN(period) AS period_begin, MAX(period) AS period_end,
    MAX(IF(is_active = 1, period, NULL)) AS period_active FROM period;
END$$

-- Reads the state of one row of a document table into @`trx_key` (pfield_id, or the first primary key column),
-- @`trx_valid` and @`trx_cancel`; refuses an unknown table or row.
CREATE PROCEDURE TrxRow(ptbl_id VARCHAR(64), pfield_id VARCHAR(64), pid VARCHAR(100))
BEGIN
  SET @`trx_key` = IFNULL(pfield_id, (SELECT COLUMN_NAME FROM information_schema.KEY_COLUMN_USAGE
    WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = ptbl_id AND CONSTRAINT_NAME = 'PRIMARY'
    ORDER BY ORDINAL_POSITION LIMIT 1));
  IF NOT EXISTS (SELECT 1 FROM information_schema.COLUMNS
      WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = ptbl_id AND COLUMN_NAME = @`trx_key`) THEN
    CALL RaiseError(CONCAT('Tabel ', IFNULL(ptbl_id, ''), ' tidak dikenal!'));
  END IF;
  EXECUTE IMMEDIATE CONCAT('SELECT COUNT(*), IFNULL(MAX(valid_date IS NOT NULL), 0), IFNULL(MAX(is_cancel), 0)',
    ' INTO @`trx_cnt`, @`trx_valid`, @`trx_cancel` FROM `', ptbl_id, '` WHERE `', @`trx_key`, '` = ?') USING pid;
  IF @`trx_cnt` = 0 THEN
    CALL RaiseError(CONCAT('Nota ', IFNULL(pid, ''), ' tidak ditemukan!'));
  END IF;
END$$

-- Refuses a change of a payment (ptop 1: TOP payment) or of its lines once it is validated or cancelled,
-- and lines of a payment not saved yet.
CREATE PROCEDURE PycOpen(ptop TINYINT UNSIGNED, ppyc_id VARCHAR(20))
BEGIN
  DECLARE v_cancel, v_valid TINYINT UNSIGNED;
  IF ptop = 1 THEN
    SELECT is_cancel, valid_date IS NOT NULL INTO v_cancel, v_valid FROM fa_pyc_top WHERE pyc_id = ppyc_id;
  ELSE
    SELECT is_cancel, valid_date IS NOT NULL INTO v_cancel, v_valid FROM fa_pyc WHERE pyc_id = ppyc_id;
  END IF;
  IF v_cancel IS NULL THEN CALL RaiseError('Simpan nota pembayaran terlebih dahulu!'); END IF;
  IF v_cancel = 1 THEN CALL RaiseError('Nota sudah dibatal!'); END IF;
  IF v_valid = 1 THEN CALL RaiseError('Nota sudah divalidasi!'); END IF;
END$$

-- An invoice line of a payment: the payment is open and the amount lies within what is due on the invoice.
CREATE PROCEDURE PycLine(ptop TINYINT UNSIGNED, ppyc_id VARCHAR(20), parn_id VARCHAR(20), pamt DECIMAL(18,2))
BEGIN
  DECLARE v_due DECIMAL(18,2);
  CALL PycOpen(ptop, ppyc_id);
  SELECT amt_due INTO v_due FROM fa_arn WHERE arn_id = parn_id;
  IF v_due IS NULL THEN
    CALL RaiseError(CONCAT('Faktur ', IFNULL(parn_id, ''), ' tidak ditemukan!'));
  END IF;
  IF pamt <= 0 OR pamt > v_due THEN
    CALL RaiseError(CONCAT('Jumlah bayar faktur ', parn_id, ' harus lebih dari 0 dan paling banyak ', v_due, '!'));
  END IF;
END$$

-- Recomputes what is paid and due on the invoices of one payment (all invoices when ppyc_id is NULL);
-- a TOP payment whose giro or card was refused (status TOLAK) pays nothing.
CREATE PROCEDURE ArnPaid(ppyc_id VARCHAR(20))
BEGIN
  UPDATE fa_arn a SET
    a.amt_paid = (SELECT IFNULL(SUM(c.amt), 0) FROM fa_pyc_c c JOIN fa_pyc p ON p.pyc_id = c.pyc_id
        WHERE c.arn_id = a.arn_id AND p.valid_date IS NOT NULL AND p.is_cancel = 0)
      + (SELECT IFNULL(SUM(c.amt), 0) FROM fa_pyc_top_c c JOIN fa_pyc_top p ON p.pyc_id = c.pyc_id
        WHERE c.arn_id = a.arn_id AND p.valid_date IS NOT NULL AND p.is_cancel = 0 AND p.status <> 'TOLAK'),
    a.amt_due = a.amt - a.amt_paid
  WHERE ppyc_id IS NULL OR a.arn_id IN (SELECT arn_id FROM fa_pyc_c WHERE pyc_id = ppyc_id
    UNION SELECT arn_id FROM fa_pyc_top_c WHERE pyc_id = ppyc_id);
END$$

-- Validation: records the validator on the row; a payment must pay invoices, none beyond what is due.
CREATE PROCEDURE ValidateTrx(ptbl_id VARCHAR(64), pfield_id VARCHAR(64), pid VARCHAR(100), puse_id VARCHAR(20), premark VARCHAR(255))
BEGIN
  CALL TrxRow(ptbl_id, pfield_id, pid);
  IF @`trx_cancel` = 1 THEN CALL RaiseError('Nota sudah dibatal!'); END IF;
  IF @`trx_valid` = 1 THEN CALL RaiseError('Nota sudah divalidasi!'); END IF;
  IF ptbl_id IN ('fa_pyc', 'fa_pyc_top') THEN
    IF NOT EXISTS (SELECT 1 FROM fa_pyc_c WHERE ptbl_id = 'fa_pyc' AND pyc_id = pid
        UNION ALL SELECT 1 FROM fa_pyc_top_c WHERE ptbl_id = 'fa_pyc_top' AND pyc_id = pid) THEN
      CALL RaiseError('Faktur belum dipilih!');
    END IF;
    IF EXISTS (SELECT 1 FROM fa_pyc_c c JOIN fa_arn a ON a.arn_id = c.arn_id
          WHERE ptbl_id = 'fa_pyc' AND c.pyc_id = pid AND c.amt > a.amt_due
        UNION ALL SELECT 1 FROM fa_pyc_top_c c JOIN fa_arn a ON a.arn_id = c.arn_id
          WHERE ptbl_id = 'fa_pyc_top' AND c.pyc_id = pid AND c.amt > a.amt_due) THEN
      CALL RaiseError('Jumlah bayar melebihi sisa piutang faktur!');
    END IF;
  END IF;
  EXECUTE IMMEDIATE CONCAT('UPDATE `', ptbl_id, '` SET valid_use_id = ?, valid_date = NOW(), valid_remark = ? WHERE `',
    @`trx_key`, '` = ?') USING puse_id, premark, pid;
  CALL ArnPaid(pid);
END$$

-- Revision reopens a validated document (pyctop_vou: the voucher of a TOP payment) or, for pyctop_sts,
-- the clearing of a TOP payment; it records who and why.
CREATE PROCEDURE ReviseTrx(pmod_id VARCHAR(10), ptbl_id VARCHAR(64), pid VARCHAR(100), puse_id VARCHAR(20), preason VARCHAR(255))
BEGIN
  DECLARE v_tbl VARCHAR(64) DEFAULT IF(ptbl_id IN ('pyctop_vou', 'pyctop_sts'), 'fa_pyc_top', ptbl_id);
  DECLARE v_status VARCHAR(10) DEFAULT '';
  CALL TrxRow(v_tbl, NULL, pid);
  IF @`trx_cancel` = 1 THEN CALL RaiseError('Nota sudah dibatal!'); END IF;
  IF v_tbl = 'fa_pyc_top' THEN
    SELECT status INTO v_status FROM fa_pyc_top WHERE pyc_id = pid;
  END IF;
  IF ptbl_id = 'pyctop_sts' THEN
    IF v_status = '' THEN CALL RaiseError('Belum dilakukan pencairan!'); END IF;
    UPDATE fa_pyc_top SET status = '', date_clear = NULL, ban_clear = NULL, per_fee = 0, amt_net = 0, trigger_clear = 1, is_revise_stat = 1,
      revise_use_id = puse_id, revise_dt = NOW(), revise_reason = preason WHERE pyc_id = pid;
  ELSE
    IF @`trx_valid` = 0 THEN CALL RaiseError('Nota belum divalidasi!'); END IF;
    IF v_status <> '' THEN CALL RaiseError('Sudah dilakukan pencairan, revisi status terlebih dahulu!'); END IF;
    EXECUTE IMMEDIATE CONCAT('UPDATE `', v_tbl, '` SET valid_use_id = NULL, valid_date = NULL, is_revise = 1,',
      ' revise_use_id = ?, revise_dt = NOW(), revise_reason = ? WHERE `', @`trx_key`, '` = ?') USING puse_id, preason, pid;
    CALL ArnPaid(pid);
  END IF;
END$$

CREATE PROCEDURE CancelTrx(pmod_id VARCHAR(10), ptbl_id VARCHAR(64), pid VARCHAR(100), puse_id VARCHAR(20), preason VARCHAR(255))
BEGIN
  CALL TrxRow(ptbl_id, NULL, pid);
  IF @`trx_cancel` = 1 THEN CALL RaiseError('Nota sudah dibatal!'); END IF;
  IF ptbl_id = 'fa_pyc_top' AND EXISTS (SELECT 1 FROM fa_pyc_top WHERE pyc_id = pid AND status <> '') THEN
    CALL RaiseError('Sudah dilakukan pencairan, revisi status terlebih dahulu!');
  END IF;
  EXECUTE IMMEDIATE CONCAT('UPDATE `', ptbl_id, '` SET is_cancel = 1, cancel_use_id = ?, cancel_dt = NOW(), cancel_reason = ? WHERE `',
    @`trx_key`, '` = ?') USING puse_id, preason, pid;
  CALL ArnPaid(pid);
END$$

CREATE PROCEDURE AuthorizeTrx(pmod_id VARCHAR(10), ptbl_id VARCHAR(64), pid VARCHAR(100), puse_id VARCHAR(20), preason VARCHAR(255))
BEGIN
  CALL TrxRow(ptbl_id, NULL, pid);
  IF @`trx_cancel` = 1 THEN CALL RaiseError('Nota sudah dibatal!'); END IF;
  EXECUTE IMMEDIATE CONCAT('UPDATE `', ptbl_id, '` SET auth_use_id = ?, auth_dt = NOW(), auth_reason = ? WHERE `',
    @`trx_key`, '` = ?') USING puse_id, preason, pid;
END$$

-- Recomputes paid and due on every invoice; psilent 1 returns nothing.
CREATE PROCEDURE RecalAr(psilent TINYINT UNSIGNED)
BEGIN
  CALL ArnPaid(NULL);
  IF IFNULL(psilent, 0) = 0 THEN
    SELECT CONCAT('Hitung ulang piutang selesai: ', COUNT(*), ' faktur.') AS result FROM fa_arn;
  END IF;
END$$

-- Recomputes the invoices and posts each customer's open receivable.
CREATE PROCEDURE RepostAr()
BEGIN
  CALL ArnPaid(NULL);
  UPDATE ms_customer c SET c.amt_ar = (SELECT IFNULL(SUM(a.amt_due), 0) FROM fa_arn a WHERE a.cus_id = c.cus_id);
  SELECT CONCAT('Posting ulang piutang selesai: ', COUNT(*), ' pelanggan.') AS result FROM ms_customer;
END$$

-- Before the close: the active period is the last one and every payment dated in it is validated or cancelled.
CREATE PROCEDURE ClosePeriodPre()
BEGIN
  DECLARE v_active DATE;
  SELECT MAX(period) INTO v_active FROM period WHERE is_active = 1;
  IF v_active IS NULL OR v_active <> (SELECT MAX(period) FROM period) THEN
    CALL RaiseError('Periode aktif bukan merupakan periode terakhir!');
  END IF;
  IF EXISTS (SELECT 1 FROM fa_pyc WHERE is_cancel = 0 AND valid_date IS NULL AND `date` < v_active + INTERVAL 1 MONTH
      UNION ALL SELECT 1 FROM fa_pyc_top WHERE is_cancel = 0 AND valid_date IS NULL AND `date` < v_active + INTERVAL 1 MONTH) THEN
    CALL RaiseError('Masih ada pembayaran yang belum divalidasi!');
  END IF;
  CALL RecalAr(1);
END$$

-- The close: opens the next period, copies every table into <base>yyyyMM of the closed period (created by
-- DbUtil.ClosePeriod, which then adds the triggers) and makes the next period active here.
CREATE PROCEDURE ClosePeriod()
BEGIN
  DECLARE v_done INT DEFAULT 0;
  DECLARE v_active DATE;
  DECLARE v_db, v_tbl VARCHAR(64);
  DECLARE cur CURSOR FOR SELECT TABLE_NAME FROM information_schema.TABLES
    WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = 'BASE TABLE';
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;
  SELECT MAX(period) INTO v_active FROM period WHERE is_active = 1;
  SET v_db = CONCAT(DATABASE(), DATE_FORMAT(v_active, '%Y%m'));
  IF NOT EXISTS (SELECT 1 FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = v_db) THEN
    CALL RaiseError(CONCAT('Database ', IFNULL(v_db, ''), ' belum dibuat!'));
  END IF;
  INSERT IGNORE INTO period (period, is_active) VALUES (v_active + INTERVAL 1 MONTH, 0);
  OPEN cur;
  copy_loop: LOOP
    FETCH cur INTO v_tbl;
    IF v_done = 1 THEN LEAVE copy_loop; END IF;
    EXECUTE IMMEDIATE CONCAT('CREATE TABLE `', v_db, '`.`', v_tbl, '` LIKE `', v_tbl, '`');
    EXECUTE IMMEDIATE CONCAT('INSERT INTO `', v_db, '`.`', v_tbl, '` SELECT * FROM `', v_tbl, '`');
  END LOOP;
  CLOSE cur;
  UPDATE period SET is_active = (period = v_active + INTERVAL 1 MONTH);
END$$

CREATE TRIGGER fa_pyc_bi BEFORE INSERT ON fa_pyc FOR EACH ROW
BEGIN
  IF IFNULL(NEW.pyc_id, '') = '' THEN CALL RaiseError('No. Pembayaran harus diisi!'); END IF;
  IF IFNULL(NEW.cus_id, '') = '' THEN CALL RaiseError('Pelanggan harus diisi!'); END IF;
  SET NEW.`date` = IFNULL(NEW.`date`, NOW()), NEW.update_at = NOW(), NEW.trigger_print = 0, NEW.child_trigger = 0,
    NEW.trigger_valid = 0, NEW.trigger_revise = 0, NEW.trigger_cancel = 0, NEW.date_acc = IFNULL(NEW.date_acc, DATE(NEW.`date`));
END$$

-- A validated or cancelled payment keeps its data; trigger_print counts a print, child_trigger sums the lines.
CREATE TRIGGER fa_pyc_bu BEFORE UPDATE ON fa_pyc FOR EACH ROW
BEGIN
  IF (OLD.is_cancel = 1 OR OLD.valid_date IS NOT NULL) AND NOT (NEW.pyc_id <=> OLD.pyc_id AND NEW.`date` <=> OLD.`date`
      AND NEW.date_acc <=> OLD.date_acc AND NEW.method <=> OLD.method AND NEW.ban_id <=> OLD.ban_id AND NEW.giro_no <=> OLD.giro_no
      AND NEW.giro_duedate <=> OLD.giro_duedate AND NEW.cus_id <=> OLD.cus_id AND NEW.dep_id <=> OLD.dep_id
      AND NEW.ref_no <=> OLD.ref_no AND NEW.card_no <=> OLD.card_no AND NEW.card_holder <=> OLD.card_holder
      AND NEW.card_bank <=> OLD.card_bank) THEN
    CALL RaiseError(IF(OLD.is_cancel = 1, 'Nota sudah dibatal!', 'Nota sudah divalidasi!'));
  END IF;
  IF IFNULL(NEW.cus_id, '') = '' THEN CALL RaiseError('Pelanggan harus diisi!'); END IF;
  IF NEW.trigger_print = 1 THEN SET NEW.cnt_print = OLD.cnt_print + 1; END IF;
  IF NEW.child_trigger = 1 THEN
    SET NEW.amt_c = (SELECT IFNULL(SUM(amt), 0) FROM fa_pyc_c WHERE pyc_id = OLD.pyc_id),
      NEW.amt_a = (SELECT IFNULL(SUM(amt), 0) FROM fa_pyc_a WHERE pyc_id = OLD.pyc_id);
    SET NEW.amt = NEW.amt_c - NEW.amt_a;
  END IF;
  SET NEW.trigger_print = 0, NEW.child_trigger = 0, NEW.trigger_valid = 0, NEW.trigger_revise = 0,
    NEW.trigger_cancel = 0, NEW.update_at = NOW();
END$$

CREATE TRIGGER fa_pyc_bd BEFORE DELETE ON fa_pyc FOR EACH ROW CALL PycOpen(0, OLD.pyc_id)$$
CREATE TRIGGER fa_pyc_c_bi BEFORE INSERT ON fa_pyc_c FOR EACH ROW CALL PycLine(0, NEW.pyc_id, NEW.arn_id, NEW.amt)$$
CREATE TRIGGER fa_pyc_c_bu BEFORE UPDATE ON fa_pyc_c FOR EACH ROW CALL PycLine(0, NEW.pyc_id, NEW.arn_id, NEW.amt)$$
CREATE TRIGGER fa_pyc_c_bd BEFORE DELETE ON fa_pyc_c FOR EACH ROW CALL PycOpen(0, OLD.pyc_id)$$
CREATE TRIGGER fa_pyc_a_bi BEFORE INSERT ON fa_pyc_a FOR EACH ROW CALL PycOpen(0, NEW.pyc_id)$$
CREATE TRIGGER fa_pyc_a_bu BEFORE UPDATE ON fa_pyc_a FOR EACH ROW CALL PycOpen(0, NEW.pyc_id)$$
CREATE TRIGGER fa_pyc_a_bd BEFORE DELETE ON fa_pyc_a FOR EACH ROW CALL PycOpen(0, OLD.pyc_id)$$

CREATE TRIGGER fa_pyc_top_bi BEFORE INSERT ON fa_pyc_top FOR EACH ROW
BEGIN
  IF IFNULL(NEW.pyc_id, '') = '' THEN CALL RaiseError('No. Pembayaran harus diisi!'); END IF;
  IF IFNULL(NEW.cus_id, '') = '' THEN CALL RaiseError('Pelanggan harus diisi!'); END IF;
  SET NEW.`date` = IFNULL(NEW.`date`, NOW()), NEW.date_acc = IFNULL(NEW.date_acc, DATE(NEW.`date`)), NEW.update_at = NOW(),
    NEW.status = '', NEW.trigger_print = 0, NEW.child_trigger = 0, NEW.trigger_valid = 0, NEW.trigger_revise = 0,
    NEW.trigger_cancel = 0, NEW.trigger_clear = 0;
END$$

-- As fa_pyc_bu; the clearing columns change only with trigger_clear, which records the clearing (status set by the
-- user) of a validated payment and its net amount.
CREATE TRIGGER fa_pyc_top_bu BEFORE UPDATE ON fa_pyc_top FOR EACH ROW
BEGIN
  IF (OLD.is_cancel = 1 OR OLD.valid_date IS NOT NULL) AND NOT (NEW.pyc_id <=> OLD.pyc_id AND NEW.`date` <=> OLD.`date`
      AND NEW.date_acc <=> OLD.date_acc AND NEW.method <=> OLD.method AND NEW.ban_id <=> OLD.ban_id
      AND NEW.giro_no <=> OLD.giro_no AND NEW.giro_duedate <=> OLD.giro_duedate AND NEW.cus_id <=> OLD.cus_id
      AND NEW.dep_id <=> OLD.dep_id AND NEW.ref_no <=> OLD.ref_no AND NEW.card_no <=> OLD.card_no
      AND NEW.card_holder <=> OLD.card_holder AND NEW.card_bank <=> OLD.card_bank) THEN
    CALL RaiseError(IF(OLD.is_cancel = 1, 'Nota sudah dibatal!', 'Nota sudah divalidasi!'));
  END IF;
  IF IFNULL(NEW.cus_id, '') = '' THEN CALL RaiseError('Pelanggan harus diisi!'); END IF;
  IF NEW.trigger_print = 1 THEN SET NEW.cnt_print = OLD.cnt_print + 1; END IF;
  IF NEW.child_trigger = 1 THEN
    SET NEW.amt_c = (SELECT IFNULL(SUM(amt), 0) FROM fa_pyc_top_c WHERE pyc_id = OLD.pyc_id),
      NEW.amt_a = (SELECT IFNULL(SUM(amt), 0) FROM fa_pyc_top_a WHERE pyc_id = OLD.pyc_id);
    SET NEW.amt = NEW.amt_c - NEW.amt_a;
  END IF;
  IF NEW.trigger_clear = 0 THEN
    SET NEW.status = OLD.status, NEW.date_clear = OLD.date_clear, NEW.ban_clear = OLD.ban_clear, NEW.per_fee = OLD.per_fee;
  ELSEIF IFNULL(NEW.status, '') <> '' THEN
    IF OLD.is_cancel = 1 OR OLD.valid_date IS NULL THEN CALL RaiseError('Validasi terlebih dahulu.'); END IF;
    SET NEW.date_clear = IFNULL(NEW.date_clear, CURDATE()),
      NEW.amt_net = IF(NEW.status = 'TOLAK', 0, ROUND(NEW.amt * (100 - NEW.per_fee) / 100, 2));
  END IF;
  SET NEW.status = IFNULL(NEW.status, ''), NEW.trigger_print = 0, NEW.child_trigger = 0, NEW.trigger_valid = 0,
    NEW.trigger_revise = 0, NEW.trigger_cancel = 0, NEW.trigger_clear = 0, NEW.update_at = NOW();
END$$

CREATE TRIGGER fa_pyc_top_au AFTER UPDATE ON fa_pyc_top FOR EACH ROW
BEGIN
  IF NOT (NEW.status <=> OLD.status) THEN CALL ArnPaid(NEW.pyc_id); END IF;
END$$

CREATE TRIGGER fa_pyc_top_bd BEFORE DELETE ON fa_pyc_top FOR EACH ROW CALL PycOpen(1, OLD.pyc_id)$$
CREATE TRIGGER fa_pyc_top_c_bi BEFORE INSERT ON fa_pyc_top_c FOR EACH ROW CALL PycLine(1, NEW.pyc_id, NEW.arn_id, NEW.amt)$$
CREATE TRIGGER fa_pyc_top_c_bu BEFORE UPDATE ON fa_pyc_top_c FOR EACH ROW CALL PycLine(1, NEW.pyc_id, NEW.arn_id, NEW.amt)$$
CREATE TRIGGER fa_pyc_top_c_bd BEFORE DELETE ON fa_pyc_top_c FOR EACH ROW CALL PycOpen(1, OLD.pyc_id)$$
CREATE TRIGGER fa_pyc_top_a_bi BEFORE INSERT ON fa_pyc_top_a FOR EACH ROW CALL PycOpen(1, NEW.pyc_id)$$
CREATE TRIGGER fa_pyc_top_a_bu BEFORE UPDATE ON fa_pyc_top_a FOR EACH ROW CALL PycOpen(1, NEW.pyc_id)$$
CREATE TRIGGER fa_pyc_top_a_bd BEFORE DELETE ON fa_pyc_top_a FOR EACH ROW CALL PycOpen(1, OLD.pyc_id)$$

CREATE TRIGGER sy_title_bd BEFORE DELETE ON sy_title FOR EACH ROW
BEGIN
  IF EXISTS (SELECT 1 FROM sy_user_module WHERE mod_id = OLD.mod_id AND title = OLD.title) THEN
    CALL RaiseError('Jabatan masih dipakai user!');
  END IF;
END$$

DELIMITER ;
