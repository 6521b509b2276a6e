#!/usr/bin/env bash
# Installs what the build, the tests and the start need: Debian's Mono (with System.Web and
# Mono.Data.Sqlite), Mono's FastCGI ASP.NET host, nginx and sqlite3. The .NET SDK comes with the machine.
set -e
export DEBIAN_FRONTEND=noninteractive
apt-get update
apt-get install -y mono-devel libmono-sqlite4.0-cil mono-fastcgi-server4 nginx-light sqlite3
