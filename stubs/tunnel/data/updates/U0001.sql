-- db_dest: sybevan_sys
-- dept: FA
-- is_active: 1
CREATE TABLE IF NOT EXISTS sy_announcement (
  ann_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  title VARCHAR(100) NOT NULL,
  body TEXT,
  created DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
