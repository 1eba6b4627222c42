#!/usr/bin/env python3
"""Recompute build/left-out/*.props: start from every file of src (or, with --keep, from the
current lists), build, leave out each file the compiler reports an error in, and repeat until the
build is clean. One list per folder group: the files right in src, a top folder of src, or a folder of
src/Browser."""
import glob, os, re, subprocess, sys

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
OUT = os.path.join(ROOT, 'build', 'left-out')
ERR = re.compile(r'^\s*(\S+?\.cs)\(\d+,\d+\): error (CS\d+)', re.M)


def group(path):
    parts = path.split('/')
    if len(parts) == 2:
        return 'root'
    if parts[1] == 'Browser' and len(parts) > 3:
        return 'Browser_' + parts[2]
    return parts[1]


def write(left):
    groups = {}
    for f in sorted(left):
        groups.setdefault(group(f), []).append(f)
    os.makedirs(OUT, exist_ok=True)  # git keeps no empty folder once every file is in
    for old in glob.glob(os.path.join(OUT, '*.props')):
        os.remove(old)
    for g, files in groups.items():
        with open(os.path.join(OUT, g + '.props'), 'w') as fh:
            fh.write('<Project>\n  <ItemGroup>\n')
            for f in files:
                fh.write('    <LeftOut Include="%s" />\n' % f)
            fh.write('  </ItemGroup>\n</Project>\n')


def read():
    left = set()
    for p in glob.glob(os.path.join(OUT, '*.props')):
        left |= set(re.findall(r'Include="([^"]+)"', open(p).read()))
    return left


def main():
    os.chdir(ROOT)
    allfiles = set(p for p in glob.glob('src/**/*.cs', recursive=True))
    left = read() & allfiles if '--keep' in sys.argv else set()
    while True:
        write(left)
        r = subprocess.run(['dotnet', 'build', 'Lanrabex.csproj', '-nologo', '-v:q', '-clp:NoSummary'],
                           capture_output=True, text=True)
        bad = set()
        for m in ERR.finditer(r.stdout):
            p = os.path.relpath(os.path.join(ROOT, m.group(1)), ROOT)
            if p in allfiles:
                bad.add(p)
        if r.returncode == 0:
            break
        if not bad - left:
            print(r.stdout[-3000:])
            sys.exit('build fails outside the app files')
        left |= bad
        print('%d files left out' % len(left), flush=True)
    print('in the build: %d of %d' % (len(allfiles - left), len(allfiles)))


main()
