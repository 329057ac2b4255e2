#!/usr/bin/env python3
"""Stand-in for the launcher's download server.

Builds a site in a temporary folder and serves it on 127.0.0.1:
  launcher.xml          the launcherConfig for the launcher name "launcher"
  java/17.zip           the Java runtime: bin/javaw.exe, a stand-in built from javaw.cs with mcs
  app/1.0.zip           the application: launcher.jar, a placeholder
  weblauncher.version   this program's version (from src/WebLauncher.csproj unless --version is given)

Usage: python3 stubs/server.py [--port 8123] [--version 9.9.9]
"""
import argparse, functools, http.server, os, re, shutil, subprocess, tempfile, zipfile

here = os.path.dirname(os.path.abspath(__file__))
parser = argparse.ArgumentParser()
parser.add_argument("--port", type=int, default=8123)
parser.add_argument("--version")
args = parser.parse_args()

version = args.version
if version is None:
    with open(os.path.join(here, "..", "src", "WebLauncher.csproj")) as f:
        version = re.search(r"<Version>([^<]+)</Version>", f.read()).group(1)

site = tempfile.mkdtemp(prefix="weblauncher-site-")
base = f"http://127.0.0.1:{args.port}"
with open(os.path.join(site, "launcher.xml"), "w") as f:
    f.write(f"<launcherConfig><urlBase>{base}</urlBase><launcherName>launcher</launcherName>"
            "<javaVersion>17</javaVersion><launcherVersion>1.0</launcherVersion></launcherConfig>")
with open(os.path.join(site, "weblauncher.version"), "w") as f:
    f.write(f"{version}\n{base}/weblauncher.msi\n")

javaw = os.path.join(site, "javaw.exe")
subprocess.run(["mcs", "-nologo", "-out:" + javaw, os.path.join(here, "javaw.cs")], check=True)
os.makedirs(os.path.join(site, "java"))
os.makedirs(os.path.join(site, "app"))
with zipfile.ZipFile(os.path.join(site, "java", "17.zip"), "w") as z:
    z.write(javaw, "bin/javaw.exe")
with zipfile.ZipFile(os.path.join(site, "app", "1.0.zip"), "w") as z:
    z.writestr("launcher.jar", "placeholder for the launcher application\n")

print(f"Serving {site} on {base}", flush=True)
handler = functools.partial(http.server.SimpleHTTPRequestHandler, directory=site)
try:
    http.server.ThreadingHTTPServer(("127.0.0.1", args.port), handler).serve_forever()
finally:
    shutil.rmtree(site)
