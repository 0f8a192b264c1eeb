-- Demo data for a start and for tries: one dealer instance (fa_demo), users, rights on every FA menu,
-- periods around the current month, customers, cash/bank, departments, accounts and open invoices.
-- Logins: ADMIN/admin (every right), SPV/spv (entry only), NONAKTIF/nonaktif (inactive).
USE sybevan_sys;
INSERT INTO corporate VALUES ('DMO', 'PT Demo Motor Sejahtera');
INSERT INTO unit VALUES ('DMO', 'U01', 'Dealer Demo Pusat');
INSERT INTO instance VALUES ('fa_demo', 'Demo Finance & Accounting', 'DMO', 'U01');
INSERT INTO sy_update_db VALUES ('fa_demo');

USE fa_demo;
-- The last two months and the current one, which is active.
INSERT INTO period VALUES
  (DATE_FORMAT(CURDATE() - INTERVAL 2 MONTH, '%Y-%m-01'), 0),
  (DATE_FORMAT(CURDATE() - INTERVAL 1 MONTH, '%Y-%m-01'), 0),
  (DATE_FORMAT(CURDATE(), '%Y-%m-01'), 1);

INSERT INTO sy_profile VALUES ('DMO', 'U01', 'D-0001', 'Dealer Demo Pusat', 'Jl. Merdeka No. 1', '021-5550001',
  '021-5550002', 'Jakarta', '01.234.567.8-901.000', 'DEMO');

INSERT INTO sy_setting (id, use_val, val_chr, val_bol, val_int, val_txt, remark) VALUES
  ('DEALER_TYPE', 'CHR', 'H123', NULL, NULL, NULL, 'Jenis dealer'),
  ('USE_ISO', 'BOL', NULL, 1, NULL, NULL, 'Cetak nomor ISO pada laporan'),
  ('PRINT_COPY', 'INT', NULL, NULL, 2, NULL, 'Jumlah salinan cetak'),
  ('PRINT_FOOTER', 'TXT', NULL, NULL, NULL, 'Terima kasih atas pembayaran Anda.', 'Catatan kaki bukti bayar');

INSERT INTO sy_module VALUES ('FA', 'Finance & Accounting');

-- mod_id, mnu_id, par_id, mnu_name, seq, visible, selectable, insertable, deletable, updatable, executable, printable
INSERT INTO sy_menu VALUES
  ('FA', 'TRX', NULL, 'Transaksi', 100, 1, 1, 0, 0, 0, 0, 0),
  ('FA', 'PYC', 'TRX', 'Pembayaran Piutang', 110, 1, 1, 1, 1, 1, 0, 1),
  ('FA', 'PYC-VALIDATE', 'PYC', 'Validasi', 111, 0, 0, 0, 0, 0, 1, 0),
  ('FA', 'PYC-REVISE', 'PYC', 'Revisi', 112, 0, 0, 0, 0, 0, 1, 0),
  ('FA', 'PYC-CANCEL', 'PYC', 'Batal', 113, 0, 0, 0, 0, 0, 1, 0),
  ('FA', 'PYC-AUTH', 'PYC', 'Otorisasi', 114, 0, 0, 0, 0, 0, 1, 0),
  ('FA', 'PYC-ADJ', 'PYC', 'Penyesuaian', 115, 0, 1, 0, 0, 1, 0, 0),
  ('FA', 'PYT', 'TRX', 'Pembayaran Piutang TOP', 120, 1, 1, 1, 1, 1, 0, 1),
  ('FA', 'PYT-VALIDATE', 'PYT', 'Validasi', 121, 0, 0, 0, 0, 0, 1, 0),
  ('FA', 'PYT-REVISE-VOUCHER', 'PYT', 'Revisi Faktur/Voucher', 122, 0, 0, 0, 0, 0, 1, 0),
  ('FA', 'PYT-REVISE-STATUS', 'PYT', 'Revisi Status', 123, 0, 0, 0, 0, 0, 1, 0),
  ('FA', 'PYT-CANCEL', 'PYT', 'Batal', 124, 0, 0, 0, 0, 0, 1, 0),
  ('FA', 'PYT-CLEAR', 'PYT', 'Pencairan', 125, 0, 0, 0, 0, 0, 1, 0),
  ('FA', 'PYT-AUTH', 'PYT', 'Otorisasi', 126, 0, 0, 0, 0, 0, 1, 0),
  ('FA', 'PYT-ADJ', 'PYT', 'Penyesuaian', 127, 0, 1, 0, 0, 1, 0, 0),
  ('FA', 'SYS', NULL, 'Sistem', 900, 1, 1, 0, 0, 0, 0, 0),
  ('FA', 'SY-TITLE', 'SYS', 'Jabatan dan Hak Akses', 910, 1, 1, 1, 1, 1, 0, 0),
  ('FA', 'SY-USER', 'SYS', 'User', 920, 1, 1, 1, 1, 1, 0, 0),
  ('FA', 'SY-CLOSE', 'SYS', 'Tutup Periode', 930, 1, 0, 0, 0, 0, 1, 0),
  ('FA', 'SY-RECAL', 'SYS', 'Hitung Ulang Piutang', 940, 1, 0, 0, 0, 0, 1, 0),
  ('FA', 'SY-REPOST', 'SYS', 'Posting Ulang Piutang', 950, 1, 0, 0, 0, 0, 1, 0);

INSERT INTO sy_title VALUES ('FA', 'ADMINISTRATOR', 'Semua hak akses'), ('FA', 'SUPERVISOR', 'Input transaksi tanpa validasi');
INSERT INTO sy_title_menu SELECT 'FA', 'ADMINISTRATOR', mnu_id, 1, 1, 1, 1 FROM sy_menu WHERE mod_id = 'FA';
INSERT INTO sy_title_menu SELECT 'FA', 'SUPERVISOR', mnu_id, is_selectable, is_updatable, 0, is_printable FROM sy_menu
  WHERE mod_id = 'FA' AND mnu_id IN ('TRX', 'PYC', 'PYC-ADJ', 'PYT', 'PYT-ADJ');

INSERT INTO sy_report VALUES ('FA', 'PYC', 'Bukti Pembayaran Piutang'), ('FA', 'PYT', 'Bukti Pembayaran Piutang TOP'),
  ('FA', 'ARN', 'Daftar Piutang Terbuka');
INSERT INTO sy_title_report SELECT 'FA', 'ADMINISTRATOR', rpt_id, 1 FROM sy_report WHERE mod_id = 'FA';
INSERT INTO sy_title_report VALUES ('FA', 'SUPERVISOR', 'PYC', 1), ('FA', 'SUPERVISOR', 'PYT', 1);

INSERT INTO ms_jurnal VALUES ('KM', 'Kas Masuk'), ('BM', 'Bank Masuk'), ('JU', 'Jurnal Umum');
INSERT INTO sy_title_jurnal SELECT 'FA', 'ADMINISTRATOR', jur_id, 1, 1 FROM ms_jurnal;
INSERT INTO sy_title_jurnal VALUES ('FA', 'SUPERVISOR', 'KM', 1, 0), ('FA', 'SUPERVISOR', 'BM', 1, 0);

INSERT INTO sy_user VALUES ('ADMIN', 'Administrator', SHA2('admin', 256), 1), ('SPV', 'Supervisor Keuangan', SHA2('spv', 256), 1),
  ('NONAKTIF', 'User Tidak Aktif', SHA2('nonaktif', 256), 0);
INSERT INTO sy_user_module VALUES ('ADMIN', 'FA', 'ADMINISTRATOR'), ('SPV', 'FA', 'SUPERVISOR'), ('NONAKTIF', 'FA', 'SUPERVISOR');
INSERT INTO sy_user_menu VALUES ('SPV', 'FA', 'PYT-CLEAR', 0, 0, 1, 0);

INSERT INTO sy_iso VALUES ('PYC', 'FRM-FA-01/R0'), ('PYT', 'FRM-FA-02/R0');
INSERT INTO ms_sup_sp_main VALUES ('MAIN', 'D0001');
INSERT INTO ms_nofa_dvs VALUES (1, 'DMO', 'U01', 'H1', 'A', YEAR(CURDATE()), '0000001', '0000100', 0, NULL),
  (2, 'DMO', 'U01', 'H23', 'A', YEAR(CURDATE()), '0000001', '0000050', 5, '0000012');

INSERT INTO ms_account VALUES
  ('1', 'AKTIVA', 1), ('1.110', 'Kas', 0), ('1.120', 'Bank', 0), ('1.130', 'Piutang Usaha', 0),
  ('3', 'MODAL', 1), ('3.300', 'Laba Ditahan', 0), ('3.310.1', 'Laba Tahun Berjalan', 0),
  ('4', 'PENDAPATAN', 1), ('4.210', 'Potongan Penjualan', 0), ('6', 'BIAYA', 1), ('6.110', 'Biaya Administrasi Bank', 0);
INSERT INTO ms_dept VALUES ('H1', 'Penjualan Unit'), ('H2', 'Bengkel'), ('H3', 'Suku Cadang');
INSERT INTO ms_bank VALUES ('KAS01', 'Kas Besar', 'CASH'), ('KAS02', 'Kas Kecil', 'CASH'),
  ('BCA01', 'BCA 123-456-7890', 'BANK'), ('MDR01', 'Mandiri 987-654-3210', 'BANK');
INSERT INTO ms_customer (cus_id, cus_name, address, phone) VALUES
  ('C001', 'Budi Santoso', 'Jl. Kenanga 5, Jakarta', '0812-1111-001'),
  ('C002', 'CV Maju Jaya', 'Jl. Industri 12, Bekasi', '021-8880012'),
  ('C003', 'Siti Rahmawati', 'Jl. Melati 8, Depok', '0813-2222-003'),
  ('C004', 'PT Sumber Rejeki', 'Jl. Gatot Subroto 77, Jakarta', '021-5550077');

-- Open invoices dated in the current and the previous month.
INSERT INTO fa_arn (arn_id, cus_id, `date`, date_due, amt, amt_due, remark) VALUES
  ('INV-0001', 'C001', CURDATE() - INTERVAL 40 DAY, CURDATE() - INTERVAL 10 DAY, 2500000, 2500000, 'Servis dan suku cadang'),
  ('INV-0002', 'C001', CURDATE() - INTERVAL 5 DAY, CURDATE() + INTERVAL 25 DAY, 750000, 750000, 'Suku cadang'),
  ('INV-0003', 'C002', CURDATE() - INTERVAL 20 DAY, CURDATE() + INTERVAL 10 DAY, 18500000, 18500000, 'Unit motor'),
  ('INV-0004', 'C002', CURDATE() - INTERVAL 3 DAY, CURDATE() + INTERVAL 27 DAY, 1200000, 1200000, 'Servis berkala'),
  ('INV-0005', 'C003', CURDATE() - INTERVAL 12 DAY, CURDATE() + INTERVAL 18 DAY, 950000, 950000, 'Suku cadang'),
  ('INV-0006', 'C004', CURDATE() - INTERVAL 35 DAY, CURDATE() - INTERVAL 5 DAY, 42000000, 42000000, 'Unit motor armada');

-- One validated payment: part of INV-0001 in cash.
INSERT INTO fa_pyc (pyc_id, mod_id, `date`, method, ban_id, cus_id, dep_id, ref_no, update_by)
  VALUES ('PYC-0001', 'FA', NOW(), 'TUNAI', 'KAS01', 'C001', 'H2', 'KW-0001', 'ADMIN');
INSERT INTO fa_pyc_c VALUES ('PYC-0001', 'INV-0001', 1000000);
UPDATE fa_pyc SET child_trigger = 1 WHERE pyc_id = 'PYC-0001';
CALL ValidateTrx('fa_pyc', 'pyc_id', 'PYC-0001', 'ADMIN', '');
