-- The computers that log in (HardwareInfo.save): one row per computer, updated at each login.
CREATE TABLE IF NOT EXISTS sybevan_sys.sy_hardware (
  computer VARCHAR(64) NOT NULL PRIMARY KEY,
  use_id VARCHAR(20) NOT NULL,
  os VARCHAR(128) NOT NULL,
  network VARCHAR(255) NOT NULL,
  last_login DATETIME NOT NULL
);
