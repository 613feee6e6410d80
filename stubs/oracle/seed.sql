-- Stand-in for the Oracle database: the dictionary and dynamic performance views that the module, its
-- framework and the engine stand-in read, as plain PostgreSQL tables and views named as in Oracle
-- (unquoted, so V$SQLAREA is v$sqlarea). Run by setup.sh as the owner role; running it again restores it.
SET client_min_messages = warning;
DROP VIEW IF EXISTS all_tab_columns, all_users, session_privs, v$sqltext, v$sqltext_with_newlines, v$open_cursor;
DROP TABLE IF EXISTS dual, product_component_version, v$containers, cdb_users, dba_sys_privs, v$session, v$sqlarea, v$sql_plan;
DROP FUNCTION IF EXISTS sys_context(varchar, varchar);

CREATE TABLE dual (dummy varchar(1));
INSERT INTO dual VALUES ('X');

CREATE TABLE product_component_version (product varchar(80), version varchar(80), version_full varchar(80), status varchar(80));
INSERT INTO product_component_version VALUES
  ('Oracle Database 19c Enterprise Edition ', '19.0.0.0.0', '19.3.0.0.0', 'Production'),
  ('PL/SQL ', '19.0.0.0.0', '19.3.0.0.0', 'Production'),
  ('NLSRTL ', '19.0.0.0.0', '19.3.0.0.0', 'Production');

-- The connection is in the root of the container database; the application schemas live in ORCLPDB1.
CREATE TABLE v$containers (con_id numeric, dbid numeric, name varchar(128), open_mode varchar(10));
INSERT INTO v$containers VALUES (1, 1602934811, 'CDB$ROOT', 'READ WRITE'), (2, 2411567890, 'PDB$SEED', 'READ ONLY'),
  (3, 3859217604, 'ORCLPDB1', 'READ WRITE');

CREATE FUNCTION sys_context(aNamespace varchar, aParameter varchar) RETURNS varchar LANGUAGE sql STABLE AS $$
  SELECT CASE upper(aParameter)
    WHEN 'CURRENT_SCHEMA' THEN upper(current_user::text)
    WHEN 'SESSION_USER' THEN upper(session_user::text)
    WHEN 'CON_ID' THEN '1'
    WHEN 'CON_NAME' THEN (SELECT name FROM v$containers WHERE con_id = 1) END
$$;

CREATE TABLE cdb_users (username varchar(128), user_id numeric, account_status varchar(32), created timestamp,
  common varchar(3), con_id numeric);
INSERT INTO cdb_users VALUES
  ('SYS', 0, 'OPEN', '2023-04-17 10:02:11', 'YES', 1), ('SYSTEM', 9, 'OPEN', '2023-04-17 10:02:12', 'YES', 1),
  ('INSPECTOR', 102, 'OPEN', '2024-01-09 14:20:05', 'YES', 1), ('INSPECTOR_RO', 103, 'OPEN', '2024-01-09 14:21:40', 'YES', 1),
  ('SYS', 0, 'OPEN', '2023-04-17 10:02:11', 'YES', 3), ('SYSTEM', 9, 'OPEN', '2023-04-17 10:02:12', 'YES', 3),
  ('INSPECTOR', 102, 'OPEN', '2024-01-09 14:20:05', 'YES', 3), ('INSPECTOR_RO', 103, 'OPEN', '2024-01-09 14:21:40', 'YES', 3),
  ('SCOTT', 109, 'OPEN', '2023-05-02 09:11:47', 'NO', 3), ('HR', 110, 'OPEN', '2023-05-02 09:12:30', 'NO', 3);
CREATE VIEW all_users AS SELECT username, user_id, created, common FROM cdb_users
  WHERE con_id = CAST(sys_context('USERENV', 'CON_ID') AS numeric);

-- System privileges; SESSION_PRIVS shows those of the connected user.
CREATE TABLE dba_sys_privs (grantee varchar(128), privilege varchar(40), admin_option varchar(3));
INSERT INTO dba_sys_privs VALUES ('INSPECTOR', 'CREATE SESSION', 'NO'), ('INSPECTOR', 'SELECT ANY DICTIONARY', 'NO'),
  ('INSPECTOR', 'ALTER SESSION', 'NO'), ('INSPECTOR', 'ALTER SYSTEM', 'NO'),
  ('INSPECTOR_RO', 'CREATE SESSION', 'NO'), ('INSPECTOR_RO', 'SELECT ANY DICTIONARY', 'NO');
CREATE VIEW session_privs AS SELECT privilege FROM dba_sys_privs WHERE grantee = upper(current_user::text);

CREATE TABLE v$session (saddr varchar(16), sid numeric, audsid numeric, username varchar(128), command numeric,
  status varchar(8), schemaname varchar(128), osuser varchar(128), process varchar(24), machine varchar(64),
  terminal varchar(30), program varchar(48), type varchar(10), sql_id varchar(13), sql_child_number numeric,
  prev_sql_id varchar(13), module varchar(64), action varchar(64), client_info varchar(64), logon_time timestamp,
  last_call_et numeric, con_id numeric);
INSERT INTO v$session (sid, audsid, username, command, status, schemaname, osuser, process, machine, terminal,
  program, type, sql_id, prev_sql_id, module, action, last_call_et, con_id) VALUES
  (2, 0, NULL, 0, 'ACTIVE', 'SYS', 'oracle', '2301', 'dbhost01', 'UNKNOWN', 'oracle@dbhost01 (PMON)', 'BACKGROUND', NULL, NULL, NULL, NULL, 864000, 1),
  (3, 0, NULL, 0, 'ACTIVE', 'SYS', 'oracle', '2305', 'dbhost01', 'UNKNOWN', 'oracle@dbhost01 (DBW0)', 'BACKGROUND', NULL, NULL, NULL, NULL, 864000, 1),
  (21, 731204, 'SCOTT', 3, 'ACTIVE', 'SCOTT', 'jsmith', '4711:4712', 'WORKGROUP\PC-JSMITH', 'PC-JSMITH', 'sqlplus.exe', 'USER', '7h35uxf5uhmm1', 'fq3n2d8xw1c4k', 'SQL*Plus', NULL, 2, 3),
  (34, 731388, 'HR', 47, 'ACTIVE', 'HR', 'hrapp', '8812', 'appsrv01', 'unknown', 'JDBC Thin Client', 'USER', 'g9b2wq4p0k7zd', '3x8rmc2v9ytf1', 'HR_APP', 'PAYROLL_RUN', 41, 3),
  (47, 731402, 'HR', 0, 'INACTIVE', 'HR', 'mlee', '6620:5516', 'WORKGROUP\PC-MLEE', 'PC-MLEE', 'SQL Developer', 'USER', NULL, 'a5kd9v2u3c8yq', 'SQL Developer', 'Query', 380, 3),
  (58, 731415, 'SCOTT', 2, 'ACTIVE', 'SCOTT', 'batch', '19021', 'appsrv02', 'appsrv02', 'java@appsrv02 (TNS V1-V3)', 'USER', '0w2qpuc6u2zsp', 'b6usrg82hwsa3', 'ORDERS_BATCH', 'NIGHTLY_LOAD', 5, 3),
  (63, 731420, 'INSPECTOR', 3, 'ACTIVE', 'INSPECTOR', 'dba', '30117', 'dbhost01', 'pts/1', 'sqlplus@dbhost01 (TNS V1-V3)', 'USER', NULL, NULL, 'sqlplus@dbhost01 (TNS V1-V3)', NULL, 0, 1);
UPDATE v$session SET saddr = upper(lpad(to_hex((7000000 + sid * 4096)::bigint), 16, '0')), sql_child_number = 0,
  logon_time = date_trunc('second', localtimestamp) - (last_call_et + sid * 60) * interval '1 second';

CREATE TABLE v$sqlarea (sql_text varchar(1000), sql_fulltext text, sql_id varchar(13),
  sharable_mem numeric DEFAULT 0, persistent_mem numeric DEFAULT 0, runtime_mem numeric DEFAULT 0,
  sorts numeric DEFAULT 0, version_count numeric DEFAULT 1, loaded_versions numeric DEFAULT 1,
  open_versions numeric DEFAULT 1, users_opening numeric DEFAULT 0, fetches numeric DEFAULT 0,
  executions numeric DEFAULT 0, px_servers_executions numeric DEFAULT 0, end_of_fetch_count numeric DEFAULT 0,
  users_executing numeric DEFAULT 0, loads numeric DEFAULT 1, first_load_time varchar(19),
  invalidations numeric DEFAULT 0, parse_calls numeric DEFAULT 0, disk_reads numeric DEFAULT 0,
  direct_writes numeric DEFAULT 0, buffer_gets numeric DEFAULT 0, application_wait_time numeric DEFAULT 0,
  concurrency_wait_time numeric DEFAULT 0, cluster_wait_time numeric DEFAULT 0, user_io_wait_time numeric DEFAULT 0,
  plsql_exec_time numeric DEFAULT 0, java_exec_time numeric DEFAULT 0, rows_processed numeric DEFAULT 0,
  command_type numeric, optimizer_mode varchar(10), optimizer_cost numeric DEFAULT 0, optimizer_env varchar(2000),
  optimizer_env_hash_value numeric DEFAULT 0, parsing_user_id numeric, parsing_schema_id numeric,
  parsing_schema_name varchar(128), kept_versions numeric DEFAULT 0, address varchar(16), hash_value numeric,
  old_hash_value numeric, plan_hash_value numeric DEFAULT 0, full_plan_hash_value numeric DEFAULT 0,
  module varchar(64), module_hash numeric DEFAULT 0, action varchar(64), action_hash numeric DEFAULT 0,
  serializable_aborts numeric DEFAULT 0, outline_category varchar(64), cpu_time numeric DEFAULT 0,
  elapsed_time numeric DEFAULT 0, outline_sid numeric, last_active_child_address varchar(16), remote varchar(1) DEFAULT 'N',
  object_status varchar(19) DEFAULT 'VALID', literal_hash_value numeric DEFAULT 0, last_load_time varchar(19),
  is_obsolete varchar(1) DEFAULT 'N', is_bind_sensitive varchar(1) DEFAULT 'N', is_bind_aware varchar(1) DEFAULT 'N',
  child_latch numeric DEFAULT 0, sql_profile varchar(64), sql_patch varchar(128), sql_plan_baseline varchar(128),
  program_id numeric DEFAULT 0, exact_matching_signature numeric, force_matching_signature numeric,
  last_active_time timestamp, bind_data varchar(2000), typecheck_mem numeric DEFAULT 0,
  io_cell_offload_eligible_bytes numeric DEFAULT 0, io_interconnect_bytes numeric DEFAULT 0,
  physical_read_requests numeric DEFAULT 0, physical_read_bytes numeric DEFAULT 0,
  physical_write_requests numeric DEFAULT 0, physical_write_bytes numeric DEFAULT 0,
  optimized_phy_read_requests numeric DEFAULT 0, io_cell_uncompressed_bytes numeric DEFAULT 0,
  io_cell_offload_returned_bytes numeric DEFAULT 0, locked_total numeric DEFAULT 0, pinned_total numeric DEFAULT 0,
  is_reoptimizable varchar(1) DEFAULT 'N', is_resolved_adaptive_plan varchar(1), con_id numeric);
-- command_type: 2 INSERT, 3 SELECT, 6 UPDATE, 7 DELETE, 47 PL/SQL EXECUTE, 189 MERGE. Times in microseconds.
INSERT INTO v$sqlarea (sql_id, command_type, parsing_schema_name, module, action, executions, parse_calls,
  buffer_gets, disk_reads, rows_processed, sorts, cpu_time, elapsed_time, plsql_exec_time, plan_hash_value,
  optimizer_cost, con_id, sql_text) VALUES
  ('7h35uxf5uhmm1', 3, 'SCOTT', 'SQL*Plus', NULL, 1520, 1520, 48000, 320, 22800, 0, 1200000, 1910000, 0, 1521745670, 6, 3,
   'SELECT e.ename, d.dname FROM emp e JOIN dept d ON d.deptno = e.deptno WHERE e.sal > :b1'),
  ('fq3n2d8xw1c4k', 3, 'SCOTT', 'SQL*Plus', NULL, 12, 12, 96, 4, 12, 0, 2100, 8800, 0, 2083865914, 3, 3,
   'SELECT COUNT(*) FROM emp WHERE hiredate >= ADD_MONTHS(SYSDATE, -12)'),
  ('0w2qpuc6u2zsp', 3, 'SCOTT', 'ORDERS_BATCH', 'NIGHTLY_LOAD', 8800, 40, 2640000, 152000, 1320000, 8800, 95000000, 310000000, 0, 3428111672, 1240, 3,
   'SELECT o.order_id, o.order_total FROM orders o WHERE o.status = :b1 ORDER BY o.order_date'),
  ('b6usrg82hwsa3', 2, 'SCOTT', 'ORDERS_BATCH', 'NIGHTLY_LOAD', 45000, 45, 180000, 900, 45000, 0, 4100000, 6900000, 0, 0, 1, 3,
   'INSERT INTO orders (order_id, customer_id, order_date, status, order_total) VALUES (:b1, :b2, SYSDATE, ''NEW'', :b3)'),
  ('c2a7mzn51yq0h', 6, 'SCOTT', 'ORDERS_BATCH', 'NIGHTLY_LOAD', 30000, 30, 121000, 2400, 30000, 0, 3300000, 9800000, 0, 1764923012, 2, 3,
   'UPDATE orders SET status = ''SHIPPED'' WHERE order_id = :b1'),
  ('5d1kc9q3rnh8w', 7, 'SCOTT', 'ORDERS_BATCH', 'PURGE', 1, 1, 250000, 61000, 84000, 0, 7400000, 52000000, 0, 902745331, 4810, 3,
   'DELETE FROM order_audit WHERE audit_date < SYSDATE - 90'),
  ('8vx0j2f6tqk3m', 189, 'SCOTT', 'ORDERS_BATCH', 'TOTALS', 1, 1, 77000, 15500, 2300, 1, 3800000, 11200000, 0, 2917300118, 920, 3,
   'MERGE INTO customer_totals t USING (SELECT customer_id, SUM(order_total) total FROM orders GROUP BY customer_id) s ON (t.customer_id = s.customer_id) WHEN MATCHED THEN UPDATE SET t.total = s.total WHEN NOT MATCHED THEN INSERT (customer_id, total) VALUES (s.customer_id, s.total)'),
  ('3x8rmc2v9ytf1', 3, 'HR', 'HR_APP', 'EMP_LIST', 25000, 310, 250000, 1100, 260000, 0, 5600000, 7200000, 0, 235881476, 2, 3,
   'SELECT employee_id, first_name, last_name, salary FROM employees WHERE department_id = :b1'),
  ('a5kd9v2u3c8yq', 3, 'HR', 'SQL Developer', 'Query', 3, 3, 42, 7, 33, 3, 6100, 24000, 0, 3997262714, 7, 3,
   'SELECT d.department_name, AVG(e.salary) FROM employees e, departments d WHERE e.department_id = d.department_id GROUP BY d.department_name'),
  ('6mzr3b0hk2w9t', 6, 'HR', 'HR_APP', 'RAISE', 19, 19, 1520, 38, 95, 0, 41000, 130000, 0, 1405279614, 3, 3,
   'UPDATE employees SET salary = salary * 1.03 WHERE job_id = :b1'),
  ('d0q5nv8c1xj4p', 2, 'HR', 'HR_APP', 'JOB_CHANGE', 340, 340, 2380, 12, 340, 0, 52000, 88000, 0, 0, 1, 3,
   'INSERT INTO job_history (employee_id, start_date, end_date, job_id, department_id) VALUES (:b1, :b2, :b3, :b4, :b5)'),
  ('1ub7t4ycw6n2r', 7, 'HR', 'HR_APP', 'JOB_CHANGE', 7, 7, 63, 2, 9, 0, 1900, 4100, 0, 3213624011, 2, 3,
   'DELETE FROM job_history WHERE employee_id = :b1'),
  ('g9b2wq4p0k7zd', 47, 'HR', 'HR_APP', 'PAYROLL_RUN', 2, 2, 910000, 48000, 2, 0, 61000000, 148000000, 39000000, 0, 0, 3,
   'BEGIN payroll_pkg.run_payroll(:period); END;'),
  ('4j8sw0p2c7vmk', 47, 'HR', 'SQL Developer', 'Query', 1, 1, 51, 0, 1, 0, 3200, 5300, 1800, 0, 0, 3,
   'DECLARE n NUMBER; BEGIN SELECT COUNT(*) INTO n FROM employees; DBMS_OUTPUT.PUT_LINE(n); END;'),
  ('96g93hntrzjtr', 3, 'SYS', NULL, NULL, 51200, 410, 153600, 610, 48800, 0, 2900000, 3600000, 0, 2239883476, 3, 1,
   'select obj#,type#,ctime,mtime,stime,status,dataobj#,flags,oid$,spare1,spare2 from obj$ where owner#=:1 and name=:2 and namespace=:3'),
  ('db78fxqxwxt7r', 3, 'SYS', 'MMON_SLAVE', 'Auto-Flush Slave Action', 9700, 95, 38800, 1900, 9700, 9700, 810000, 2400000, 0, 3312420081, 3, 1,
   'select /*+ rule */ bucket, endpoint, col#, epvalue from histgrm$ where obj#=:1 and intcol#=:2 and row#=:3 order by bucket');
UPDATE v$sqlarea a SET sql_fulltext = sql_text, parsing_user_id = u.user_id, parsing_schema_id = u.user_id,
  hash_value = abs(hashtext(sql_id)::bigint), old_hash_value = abs(hashtext(sql_text)::bigint),
  address = upper(lpad(to_hex(abs(hashtext(sql_text))), 16, '0')), full_plan_hash_value = plan_hash_value,
  optimizer_mode = CASE WHEN command_type = 47 THEN NULL ELSE 'ALL_ROWS' END,
  module_hash = abs(hashtext(coalesce(module, ''))), action_hash = abs(hashtext(coalesce(action, ''))),
  fetches = CASE WHEN command_type = 3 THEN executions * 2 ELSE 0 END, end_of_fetch_count = executions,
  sharable_mem = 12000 + length(sql_text) * 40, persistent_mem = 5200, runtime_mem = 4300, typecheck_mem = 0,
  user_io_wait_time = (elapsed_time - cpu_time) * 8 / 10, concurrency_wait_time = (elapsed_time - cpu_time) / 20,
  application_wait_time = (elapsed_time - cpu_time) / 20, physical_read_requests = disk_reads,
  physical_read_bytes = disk_reads * 8192, io_interconnect_bytes = disk_reads * 8192,
  exact_matching_signature = abs(hashtext(lower(sql_text))::bigint) * 4096, force_matching_signature = abs(hashtext(sql_id)::bigint) * 2048,
  users_executing = (SELECT count(*) FROM v$session s WHERE s.sql_id = a.sql_id),
  last_active_time = date_trunc('second', localtimestamp) - (abs(hashtext(sql_id)) % 7200) * interval '1 second'
FROM cdb_users u WHERE u.username = a.parsing_schema_name AND u.con_id = a.con_id;
UPDATE v$sqlarea SET last_active_child_address = address,
  first_load_time = to_char(last_active_time - interval '2 days', 'YYYY-MM-DD/HH24:MI:SS'),
  last_load_time = to_char(last_active_time - interval '2 days', 'YYYY-MM-DD/HH24:MI:SS');

CREATE TABLE v$sql_plan (address varchar(16), hash_value numeric, sql_id varchar(13), plan_hash_value numeric,
  child_number numeric DEFAULT 0, timestamp timestamp, operation varchar(30), options varchar(30),
  object_owner varchar(128), object_name varchar(128), object_type varchar(20), optimizer varchar(20),
  id numeric, parent_id numeric, depth numeric, position numeric, cost numeric, cardinality numeric,
  bytes numeric, cpu_cost numeric, io_cost numeric, time numeric, access_predicates varchar(4000),
  filter_predicates varchar(4000), qblock_name varchar(128), con_id numeric);
INSERT INTO v$sql_plan (sql_id, id, parent_id, depth, position, operation, options, object_owner, object_name,
  object_type, cost, cardinality, bytes, access_predicates, filter_predicates) VALUES
  ('7h35uxf5uhmm1', 0, NULL, 0, 6, 'SELECT STATEMENT', NULL, NULL, NULL, NULL, 6, NULL, NULL, NULL, NULL),
  ('7h35uxf5uhmm1', 1, 0, 1, 1, 'HASH JOIN', NULL, NULL, NULL, NULL, 6, 14, 462, '"D"."DEPTNO"="E"."DEPTNO"', NULL),
  ('7h35uxf5uhmm1', 2, 1, 2, 1, 'TABLE ACCESS', 'FULL', 'SCOTT', 'DEPT', 'TABLE', 3, 4, 52, NULL, NULL),
  ('7h35uxf5uhmm1', 3, 1, 2, 2, 'TABLE ACCESS', 'FULL', 'SCOTT', 'EMP', 'TABLE', 3, 14, 280, NULL, '"E"."SAL">:B1'),
  ('0w2qpuc6u2zsp', 0, NULL, 0, 1240, 'SELECT STATEMENT', NULL, NULL, NULL, NULL, 1240, NULL, NULL, NULL, NULL),
  ('0w2qpuc6u2zsp', 1, 0, 1, 1, 'SORT', 'ORDER BY', NULL, NULL, NULL, 1240, 150000, 3300000, NULL, NULL),
  ('0w2qpuc6u2zsp', 2, 1, 2, 1, 'TABLE ACCESS', 'BY INDEX ROWID BATCHED', 'SCOTT', 'ORDERS', 'TABLE', 1105, 150000, 3300000, NULL, NULL),
  ('0w2qpuc6u2zsp', 3, 2, 3, 1, 'INDEX', 'RANGE SCAN', 'SCOTT', 'ORD_STATUS_IX', 'INDEX', 410, 150000, NULL, '"O"."STATUS"=:B1', NULL),
  ('c2a7mzn51yq0h', 0, NULL, 0, 2, 'UPDATE STATEMENT', NULL, NULL, NULL, NULL, 2, NULL, NULL, NULL, NULL),
  ('c2a7mzn51yq0h', 1, 0, 1, 1, 'UPDATE', NULL, 'SCOTT', 'ORDERS', NULL, NULL, NULL, NULL, NULL, NULL),
  ('c2a7mzn51yq0h', 2, 1, 2, 1, 'INDEX', 'UNIQUE SCAN', 'SCOTT', 'ORDERS_PK', 'INDEX (UNIQUE)', 1, 1, 22, '"ORDER_ID"=:B1', NULL),
  ('5d1kc9q3rnh8w', 0, NULL, 0, 4810, 'DELETE STATEMENT', NULL, NULL, NULL, NULL, 4810, NULL, NULL, NULL, NULL),
  ('5d1kc9q3rnh8w', 1, 0, 1, 1, 'DELETE', NULL, 'SCOTT', 'ORDER_AUDIT', NULL, NULL, NULL, NULL, NULL, NULL),
  ('5d1kc9q3rnh8w', 2, 1, 2, 1, 'TABLE ACCESS', 'FULL', 'SCOTT', 'ORDER_AUDIT', 'TABLE', 4810, 84000, 1512000, NULL, '"AUDIT_DATE"<SYSDATE@!-90'),
  ('3x8rmc2v9ytf1', 0, NULL, 0, 2, 'SELECT STATEMENT', NULL, NULL, NULL, NULL, 2, NULL, NULL, NULL, NULL),
  ('3x8rmc2v9ytf1', 1, 0, 1, 1, 'TABLE ACCESS', 'BY INDEX ROWID BATCHED', 'HR', 'EMPLOYEES', 'TABLE', 2, 10, 250, NULL, NULL),
  ('3x8rmc2v9ytf1', 2, 1, 2, 1, 'INDEX', 'RANGE SCAN', 'HR', 'EMP_DEPARTMENT_IX', 'INDEX', 1, 10, NULL, '"DEPARTMENT_ID"=:B1', NULL),
  ('a5kd9v2u3c8yq', 0, NULL, 0, 7, 'SELECT STATEMENT', NULL, NULL, NULL, NULL, 7, NULL, NULL, NULL, NULL),
  ('a5kd9v2u3c8yq', 1, 0, 1, 1, 'HASH', 'GROUP BY', NULL, NULL, NULL, 7, 11, 275, NULL, NULL),
  ('a5kd9v2u3c8yq', 2, 1, 2, 1, 'HASH JOIN', NULL, NULL, NULL, NULL, 6, 106, 2650, '"E"."DEPARTMENT_ID"="D"."DEPARTMENT_ID"', NULL),
  ('a5kd9v2u3c8yq', 3, 2, 3, 1, 'TABLE ACCESS', 'FULL', 'HR', 'DEPARTMENTS', 'TABLE', 3, 27, 432, NULL, NULL),
  ('a5kd9v2u3c8yq', 4, 2, 3, 2, 'TABLE ACCESS', 'FULL', 'HR', 'EMPLOYEES', 'TABLE', 3, 107, 963, NULL, NULL);
UPDATE v$sql_plan p SET address = a.address, hash_value = a.hash_value, plan_hash_value = a.plan_hash_value,
  timestamp = a.last_active_time - interval '2 days', con_id = a.con_id, qblock_name = 'SEL$1',
  optimizer = CASE WHEN p.id = 0 THEN 'ALL_ROWS' END, cpu_cost = p.cost * 21000, io_cost = p.cost, time = 1
FROM v$sqlarea a WHERE a.sql_id = p.sql_id;

-- The SQL text in 64-character pieces, with and without its line breaks.
CREATE VIEW v$sqltext_with_newlines AS SELECT a.address, a.hash_value, a.sql_id, a.command_type, p.piece,
    substr(a.sql_fulltext, p.piece * 64 + 1, 64)::varchar(64) AS sql_text, a.con_id
  FROM v$sqlarea a, generate_series(0, (length(a.sql_fulltext) - 1) / 64) AS p(piece);
CREATE VIEW v$sqltext AS SELECT address, hash_value, sql_id, command_type, piece,
    translate(sql_text, E'\n\t', '  ')::varchar(64) AS sql_text, con_id FROM v$sqltext_with_newlines;
CREATE VIEW v$open_cursor AS SELECT s.saddr, s.sid, s.username AS user_name, a.address, a.hash_value, a.sql_id,
    substr(a.sql_text, 1, 60)::varchar(60) AS sql_text, s.con_id
  FROM v$session s JOIN v$sqlarea a ON a.sql_id IN (s.sql_id, s.prev_sql_id);

-- The columns of the V$ views as the dictionary shows them: V$SQLAREA is SYS.V_$SQLAREA.
CREATE VIEW all_tab_columns AS SELECT 'SYS'::varchar(128) AS owner,
    upper(replace(c.table_name, 'v$', 'v_$'))::varchar(128) AS table_name, upper(c.column_name)::varchar(128) AS column_name,
    (CASE c.data_type WHEN 'numeric' THEN 'NUMBER' WHEN 'character varying' THEN 'VARCHAR2' WHEN 'text' THEN 'CLOB'
      WHEN 'timestamp without time zone' THEN 'DATE' ELSE upper(c.data_type) END)::varchar(128) AS data_type,
    c.ordinal_position::numeric AS column_id
  FROM information_schema.columns c WHERE c.table_schema = 'public' AND c.table_name LIKE 'v$%';

GRANT SELECT ON ALL TABLES IN SCHEMA public TO inspector_ro;
