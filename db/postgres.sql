-- PostgreSQL 表结构：云端案件基本信息、湖北处罚推送、监管事项、职权与裁量标准
CREATE TABLE IF NOT EXISTS ybcxjbxx (
  id TEXT PRIMARY KEY,
  cd_id TEXT,
  ay TEXT,
  ajmc TEXT,
  ajly TEXT,
  sfgk TEXT,
  zflb TEXT,
  wfqk TEXT,
  wfxw TEXT,
  wfxwcode TEXT,
  zfry TEXT,
  zfryzh1 TEXT,
  zfryzh2 TEXT,
  xzqhjc TEXT,
  cfjgjc TEXT,
  nf TEXT,
  xh TEXT,
  lasj TEXT,
  fmkje NUMERIC(18,2),
  hbje NUMERIC(18,2),
  createddate TIMESTAMP
);
CREATE TABLE IF NOT EXISTS jycxjbxx (
  id TEXT PRIMARY KEY,
  cd_id TEXT,
  ajly TEXT,
  sfgk TEXT,
  zflb TEXT,
  wfxw TEXT,
  wfss TEXT,
  wffg TEXT,
  cfyjnr TEXT,
  zfry TEXT,
  zfryzh1 TEXT,
  zfryzh2 TEXT,
  xzqhjc TEXT,
  cfjgjc TEXT,
  nf TEXT,
  xh TEXT,
  cfrq TEXT,
  cfje NUMERIC(18,2),
  hbje NUMERIC(18,2),
  createddate TIMESTAMP
);
CREATE TABLE IF NOT EXISTS jg_jgxw_punish_action (
  cd_id TEXT PRIMARY KEY,
  cd_batch TEXT,
  cd_time TEXT,
  cd_operation TEXT,
  record_unique_identity TEXT,
  data_create_time TIMESTAMP,
  data_up_time TIMESTAMP,
  data_up_status TEXT,
  data_up_uuid TEXT
);
CREATE TABLE IF NOT EXISTS jg_jgsx_publish_sun_detail (
  cd_id TEXT PRIMARY KEY,
  cd_operation TEXT,
  department_id TEXT,
  administrative_type TEXT,
  subitem_name TEXT,
  set_gist TEXT
);
CREATE TABLE IF NOT EXISTS fds_power (
  "POWERID" TEXT PRIMARY KEY,
  code TEXT,
  "YSCONTENT" TEXT
);
CREATE TABLE IF NOT EXISTS fds_standard (
  "STANDARDID" TEXT PRIMARY KEY,
  "POWERID" TEXT,
  "EXTEND_1" TEXT
);
