#!/bin/bash
# Starts the site the README's way and tries each job through it, as a user would; last line: N passed, N failed.
cd "$(dirname "$0")/.."
./start.sh > /dev/null || exit 1
site=http://127.0.0.1:8080
passed=0 failed=0
ok() { # ok NAME COMMAND...: counts the command's success
    if "${@:2}"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAILED: $1"; fi
}
page() { # page PATH HEADING: the page answers 200 with its own heading
    [[ "$(curl -s -w '%{http_code}' "$site/$1")" == "<h1>$2</h1>"*200 ]]
}

# jobs 0, 1, 2, 7: the site starts with its controllers built by the kernel, and its plain pages open
for p in "Home/Index:myZone" "Home/aboutus:About us" "Home/contact:Contact us" "Home/p1:Page 1" \
    "Bridal/hsybridal:HSY Bridal" "Bridal/sanasafina:Sana Safina" "Formal/ego:Ego" "Formal/label:Label" \
    "casualDes1/des1:Designer 1" "casualDes1/mariab:Maria B" "Shoes/flat:Flats" "Shoes/heel:Heels" \
    "Accessories/earrings:Earrings" "Accessories/rings:Rings" "AdminHome/admin:Admin" "AdminHome/ad:Add a product with its image"; do
    ok "${p%%:*}" page "${p%%:*}" "${p#*:}"
done
ok "Home/Index links to the pages" bash -c "curl -s $site/ | grep -q 'href=\"/Bridal/hsybridal\"'"

echo "$passed passed, $failed failed"
[ $failed = 0 ]
