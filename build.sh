#!/usr/bin/env bash
# Builds the site: the assembly into src/Landevo.Platform.Web/bin, and the npm packages that the layout loads
# copied to the paths that it names under vendor_js/ and vendor_css/.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
web="$root/src/Landevo.Platform.Web"
cd "$root"
[ -d node_modules ] || npm ci --no-audit --no-fund --legacy-peer-deps
dotnet build "$web/Landevo.Platform.Web.csproj" -nologo -v q
copy() {
	mkdir -p "$(dirname "$web/$2")"
	rm -rf "${web:?}/$2"
	cp -r "node_modules/$1" "$web/$2"
}
copy jquery/dist/jquery.min.js vendor_js/jquery/js/jquery-1.10.2.min.js
copy jquery-ui/themes/base/minified vendor_js/jquery/css/themes/base/minified
copy jquery-ui-touch-punch/jquery.ui.touch-punch.min.js vendor_js/jquery/js/jquery.ui.touch-punch.min.js
copy jgrowl/jquery.jgrowl.js vendor_js/jquery/js/jquery.jgrowl.js
copy jquery-blockui/jquery.blockUI.js vendor_js/jquery/js/jquery.blockUI.js
copy angular/angular.min.js vendor_js/angular/angular.min.js
copy ng-grid/ng-grid-2.0.1.min.js vendor_js/ng-grid/js/ng-grid.min.js
copy ng-grid/ng-grid.css vendor_js/ng-grid/css/ng-grid.css
copy moment/min/moment.min.js vendor_js/moment/moment.min.js
copy mocha/mocha.js vendor_js/mocha/mocha.js
copy mocha/mocha.css vendor_js/mocha/mocha.css
copy should/should.js vendor_js/should/should.js
copy yui/cssgrids/cssgrids-min.css vendor_css/cssgrids/cssgrids-min.css
copy purecss/build/pure-min.css vendor_css/purecss/pure-min.css
# jQuery UI 1.10 from npm begins with require('jquery'); in the browser it takes the global jQuery instead.
sed 1d node_modules/jquery-ui/jquery-ui.js > "$web/vendor_js/jquery/js/jquery-ui.min.js"
