# Builds the module and runs Get-HR2DayAccessToken in pwsh against stubs/login.py.
set -e
dotnet build src/PSHR2Day -o bin
[ -x .tools/pwsh ] || dotnet tool install --tool-path .tools PowerShell --version 7.6.10
python3 stubs/login.py 18443 u p c s & trap "kill $!" EXIT
sleep 1
export HR2DAY_LOGIN_URL=http://127.0.0.1:18443
out=$(.tools/pwsh -NoProfile -c 'Import-Module ./bin/PSHR2Day.dll; Get-HR2DayAccessToken -Username u -Password p -ClientID c -ClientSecret s')
echo "$out"
[[ $out == *access_token* ]] || { echo '0 passed, 1 failed'; exit 1; }
echo '1 passed, 0 failed'
