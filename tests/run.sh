#!/bin/bash
# Starts the site the README's way and tries each job through it, as a user would; last line: N passed, N failed.
cd "$(dirname "$0")/.."
service postgresql start > /dev/null && su postgres -c "dropdb --if-exists --force myzone"
./start.sh > /dev/null || exit 1
site=http://127.0.0.1:8080
passed=0 failed=0
ok() { # ok NAME COMMAND...: counts the command's success
    if "${@:2}"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAILED: $1"; fi
}
page() { # page PATH HEADING: the page answers 200 with its own heading
    [[ "$(curl -s -w '%{http_code}' "$site/$1")" == "<h1>$2</h1>"*200 ]]
}
redirect() { # redirect PATH FORM LOCATION: posting the form redirects to the location
    [ "$(curl -s -o /dev/null -w '%{redirect_url}' -d "$2" "$site/$1")" = "$site$3" ]
}
sql() {
    PGPASSWORD=myzone psql -tA -h localhost -U myzone -c "$1" myzone
}

# jobs 0, 1, 2, 7: the site starts with its controllers built by the kernel, and its plain pages open
for p in "Home/Index:myZone" "Home/aboutus:About us" "Home/contact:Contact us" "Home/p1:Page 1" \
    "Bridal/hsybridal:HSY Bridal" "Bridal/sanasafina:Sana Safina" "Formal/ego:Ego" "Formal/label:Label" \
    "casualDes1/des1:Designer 1" "casualDes1/mariab:Maria B" "Shoes/flat:Flats" "Shoes/heel:Heels" \
    "Accessories/earrings:Earrings" "Accessories/rings:Rings" "AdminHome/admin:Admin" "Home/register:Register" "Home/login:Login" "AdminHome/ad:Add a product with its image"; do
    ok "${p%%:*}" page "${p%%:*}" "${p#*:}"
done
ok "Home/Index links to the pages" bash -c "curl -s $site/ | grep -q 'href=\"/Bridal/hsybridal\"'"

# jobs 4, 5: registration, and the username check
member='fname=Sara&lastname=Khan&email=sara@example.org&phone=0300&city=Lahore&country=Pakistan&pswd=secret'
ok "CheckUserName answers false for an unknown name" [ "$(curl -s "$site/Home/CheckUserName?n=sara")" = false ]
ok "a valid registration goes to Index" redirect Home/addMember "$member&username=sara" /
ok "the registration is stored" [ "$(curl -s "$site/Home/CheckUserName?n=sara")" = true ]
ok "a bad email goes back to register" redirect Home/addMember "${member/sara@/sara}&username=sam" /Home/register
ok "an empty username goes back to register" redirect Home/addMember "$member&username=" /Home/register
ok "nothing invalid is stored" [ "$(sql 'SELECT count(*) FROM custmer')" = 1 ]

# job 6: login
ok "the admin user logs in" redirect Home/loginUser "name=admin&paswd=admin123" /
ok "a wrong password goes back to login" redirect Home/loginUser "name=admin&paswd=wrong" /Home/login
ok "an empty field goes back to login" redirect Home/loginUser "name=admin&paswd=" /Home/login

echo "$passed passed, $failed failed"
[ $failed = 0 ]
