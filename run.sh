#!/usr/bin/env bash
# 一条命令：安装所需软件、启动并填充数据库（仅 127.0.0.1）、构建全部项目，然后
#   ./run.sh test   运行全部测试
#   ./run.sh web    启动网站（网关替身 + fastcgi-mono-server4 + nginx）并打印地址
#   ./run.sh setup  只做准备工作
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)
state=$root/.run
mkdir -p "$state"

packages="mono-complete libgdiplus libsqlite3-0 sqlite3 libmono-system-web-mvc3.0-cil mono-fastcgi-server4 nginx-light postgresql mariadb-server"
if ! dpkg -s $packages >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages >/dev/null
fi

# PostgreSQL：库 hlwjg，用户 hlwjg
# 上次被强行结束的服务器会留下锁文件，其进程号可能仍是僵尸进程
pg_isready -q || { rm -f /var/run/postgresql/.s.PGSQL.5432.lock; pg_ctlcluster 15 main start; }
pgsql() { su postgres -c "psql -qtAc \"$1\""; }
[ "$(pgsql "select 1 from pg_roles where rolname='hlwjg'")" = 1 ] || pgsql "create user hlwjg password 'hlwjg'"
[ "$(pgsql "select 1 from pg_database where datname='hlwjg'")" = 1 ] || pgsql "create database hlwjg owner hlwjg"
PGPASSWORD=hlwjg psql -q -h 127.0.0.1 -U hlwjg hlwjg -f db/postgres.sql

# MariaDB：交换库 zjsjts，用户 hlwjg
if ! mariadb-admin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mariadbd --user=mysql --bind-address=127.0.0.1 >"$state/mariadb.log" 2>&1 &)
  for _ in $(seq 60); do mariadb-admin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb -e "CREATE DATABASE IF NOT EXISTS zjsjts CHARACTER SET utf8mb4;
  CREATE USER IF NOT EXISTS 'hlwjg'@'127.0.0.1' IDENTIFIED VIA mysql_native_password USING PASSWORD('hlwjg');
  GRANT ALL ON zjsjts.* TO 'hlwjg'@'127.0.0.1';"
mariadb zjsjts < db/exchange.sql

dotnet build HLWJG.slnx -nologo -v q

case "${1:-test}" in
  test)
    dotnet test tests/Tests.csproj --no-build -nologo | tee "$state/test.log"
    # 汇总行：N passed, N failed, N skipped
    sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+), Skipped: +([0-9]+).*/\2 passed, \1 failed, \3 skipped/p' "$state/test.log"
    ;;
  web)
    # 只结束上一次 web 记下进程号的进程（nginx 自己写 nginx.pid），等它们退出
    for name in gateway fastcgi nginx; do
      pid=$(cat "$state/$name.pid" 2>/dev/null) || continue
      kill "$pid" 2>/dev/null || continue
      for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
    done
    (mono stubs/ZJGateway/bin/Debug/net48/ZJGateway.exe 8091 hlwjg-app hlwjg-secret >"$state/gateway.log" 2>&1 & echo $! >"$state/gateway.pid")
    (fastcgi-mono-server4 /applications=/:"$root/src/HLWJGCloud/" /socket=tcp:127.0.0.1:9000 >"$state/fastcgi.log" 2>&1 & echo $! >"$state/fastcgi.pid")
    sed -e "s#@STATE@#$state#g" -e "s#@WEBROOT@#$root/src/HLWJGCloud#g" config/nginx.conf > "$state/nginx.conf"
    nginx -c "$state/nginx.conf"
    echo "网站地址：http://127.0.0.1:8080/"
    ;;
esac
