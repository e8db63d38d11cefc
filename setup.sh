#!/usr/bin/env bash
# Setup step (README): writes the settings that the program reads from the registry,
# HKLM\SOFTWARE\DCIGX\SysSetting (Mono keeps it under /etc/mono/registry). The database names are
# the Oracle data sources that App.config maps to SQLite files (stubs/System.Data.OracleClient); the SDE server
# is mapped the same way to the SDE geodatabase file (stubs/ESRI.ArcGIS SdeWorkspaceFactoryClass).
set -euo pipefail
csharp -e 'var k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\DCIGX\SysSetting");
foreach (var p in "DBname=PIPECHECK;DBUser=pipe;DBPWD=pipe;SecurityDB=Security;SecuriryUser=admin;securityPWD=admin;SDESERVER=pipesde;SDEInstance=5151;SDEUSER=sde;SDEPWD=sde;SDEUSER2=sde".Split((char)59))
  k.SetValue(p.Split((char)61)[0], p.Split((char)61)[1]);
k.Close();'
