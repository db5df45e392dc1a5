#!/bin/bash
# Builds PythonHelper, then runs it in a terminal as a user does and checks what it prints.
cd "$(dirname "$0")/.." && dotnet build src -v q >/dev/null || exit 1
top=$PWD empty=$(mktemp -d) passed=0 failed=0
run() { # folder, environment
    (cd "$1" && echo | timeout 60 script -qec "env $2 dotnet '$top/src/bin/Debug/net10.0/Program.dll'" /dev/null; echo "exit $?") | tr -d '\r'
}
check() { # name, output, the texts that it shows in this order before it ends at the key
    local name=$1 out=$2 rest=$2; shift 2
    for text in "$@" 'exit 0'; do
        [[ $rest == *"$text"* ]] || { ((failed++)); echo "FAIL: $name: no '$text' in:"; echo "$out"; return; }
        rest=${rest#*"$text"}
    done
    ((passed++))
}
py="PYTHONNET_PYDLL=libpython3.11.so.1.0 PYTHONPATH=$top/stubs"
out=$(run stubs "$py")
check dialogue "$out" 'Username: user@corp.example' 'Password: <password>' $': \n' 'Selection: 1' 'Fin del programa.'
[[ $out != *'Exception was thrown'* ]] || { ((failed++)); echo 'FAIL: dialogue: Exception was thrown'; }
check 'no mfa-saml.py' "$(run "$empty" "$py")" 'Exception was thrown' 'debug information:' 'exitstatus:' 'Fin del programa.'
check 'no wexpect' "$(run "$empty" PYTHONNET_PYDLL=libpython3.11.so.1.0)" "Error occured: No module named 'wexpect'"
check 'no Python' "$(run "$empty")" 'PythonDLL was not set'
echo "$passed passed, $failed failed"
((failed == 0))
