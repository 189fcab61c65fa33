#!/bin/bash
# Starts the site the README's way on a fresh database and tries each job through it; last line: N passed, N failed.
cd "$(dirname "$0")/.."
service postgresql start > /dev/null && su postgres -c "dropdb --if-exists --force myzone"
./start.sh > /dev/null || exit 1
site=http://127.0.0.1:8080
passed=0 failed=0
curl() { command curl -b /tmp/myzone/jar -c /tmp/myzone/jar "$@"; }
ok() { # ok NAME COMMAND...: counts the command's success
    if "${@:2}"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAILED: $1"; fi
}
has() { # has PATH TEXT: the page answers 200 and holds the text
    [[ "$(curl -s -w '%{http_code}' "$site/$1" | tr -d '\n')" == *"$2"*200 ]]
}
redirect() { # redirect PATH LOCATION CURL-ARGS...: the request redirects to the location
    [ "$(curl -s -o /dev/null -w '%{redirect_url}' "${@:3}" "$site/$1")" = "$site$2" ]
}
sql() {
    PGPASSWORD=myzone psql -tA -h localhost -U myzone -c "$1" myzone
}

# login
ok "the admin user logs in" redirect Home/loginUser / -d "name=admin&paswd=admin123"
ok "a wrong password goes back to login" redirect Home/loginUser /Home/login -d "name=admin&paswd=wrong"
ok "an empty field goes back to login" redirect Home/loginUser /Home/login -d "name=admin&paswd="

# the site starts with its controllers built by the kernel; each page that Index or admin links to opens
for p in $(curl -s $site/ $site/AdminHome/admin | grep -o 'href="/[^"]*' | cut -c8-); do
    ok "$p" has "$p" "<h1>"
done
ok "Index links to a collection page" has "" 'href="/Bridal/hsybridal"'

# registration and the username check
member='fname=Sara&lastname=Khan&email=sara@example.org&phone=0300&city=Lahore&country=Pakistan&pswd=secret'
ok "CheckUserName answers false for an unknown name" has "Home/CheckUserName?n=sara" false
ok "a valid registration goes to Index" redirect Home/addMember / -d "$member&username=sara"
ok "the registration is stored" has "Home/CheckUserName?n=sara" true
ok "a bad email goes back to register" redirect Home/addMember /Home/register -d "${member/sara@/sara}&username=sam"
ok "an empty username goes back to register" redirect Home/addMember /Home/register -d "$member&username="
ok "nothing invalid is stored, and no password as typed" [ "$(sql "SELECT count(*), bool_and(pswd <> 'secret') FROM custmer")" = 1\|t ]

# categories
ok "a category is added" redirect Category/savecategory /Category/addCat -d name=Kids
ok "viewc lists it" has Category/viewc "<p>Kids</p>"

# products added with the image on disk or in the database, and listed
printf shirt > /tmp/myzone/shirt.gif && printf scarf > /tmp/myzone/scarf.gif
ok "addItem offers the brands" has AdminHome/addItem "<option>Maria B</option>"
ok "save goes to admin" redirect AdminHome/save /AdminHome/admin -F title=Shirt -F price=4,500/- -F "Bid=Maria B" -F Cid=Casual -F file=@/tmp/myzone/shirt.gif
ok "save stores the ids and the image path" [ "$(sql 'SELECT "Cid", "Bid", image FROM product WHERE "Id" = 1')" = '3|6|\Files\shirt.gif' ]
ok "save puts the file in src/Files" cmp src/Files/shirt.gif /tmp/myzone/shirt.gif
ok "save refuses a file that is no image" redirect AdminHome/save /AdminHome/addItem -F title=Page -F file=@/tmp/myzone/shirt.gif\;filename=x.aspx
ok "AddProduct goes to addItem" redirect AdminHome/AddProduct /AdminHome/addItem -F title=Scarf -F price=9,000/- -F file=@/tmp/myzone/scarf.gif
ok "AddProduct stores the bytes" [ "$(sql "SELECT image, convert_from(img, 'UTF8') FROM product WHERE \"Id\" = 2")" = 'scarf.gif|scarf' ]
ok "ViewAll lists them with their links" has AdminHome/ViewAll 'Scarf 9,000/- <a href="/AdminHome/update/2">update</a> <a href="/AdminHome/delete/2">'
ok "getData lists them" has Home/getData '<img src="\Files\shirt.gif" height="100" /> Shirt 4,500/-'

# price search
ok "CheckproductRange keeps N and leaves out more" [ "$(curl -s "$site/AdminHome/CheckproductRange?Range=4500" | grep -o '"title":"[^"]*"')" = '"title":"Shirt"' ]
ok "search asks CheckproductRange for N" has "AdminHome/search?PriceRange=4500" "CheckproductRange?Range=4500"

# update and delete
ok "update shows the category's name" has AdminHome/update/1 'name="category" value="Casual"'
ok "updateconfirm goes to admin" redirect AdminHome/updateconfirm /AdminHome/admin -d "Id=1&title=Kurta&price=5,000/-&category=Formal&sub_category=Ego"
ok "updateconfirm saves title, price, category and brand" [ "$(sql 'SELECT title, price, "Cid", "Bid" FROM product WHERE "Id" = 1')" = 'Kurta|5,000/-|2|3' ]
ok "delete shows ViewAll" redirect AdminHome/delete/2 /AdminHome/ViewAll
ok "delete removes the row" [ "$(sql 'SELECT count(*) FROM product')" = 1 ]
rm -f src/Files/shirt.gif /tmp/myzone/jar
ok "an anonymous user is sent to login" redirect AdminHome/delete/1 "/Home/login?ReturnUrl=%2fAdminHome%2fdelete%2f1"

echo "$passed passed, $failed failed"
[ $failed = 0 ]
