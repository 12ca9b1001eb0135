// Module enz.controls: form controls built from the platform's FieldDef metadata (api/fieldDef).
(function () {
	var controls = angular.module('enz.controls', []);

	// A function of an object's name that fetches with fetch(objectName) once per object and keeps the promise.
	function perObject(fetch) {
		var cache = {};
		return function (objectName) {
			var key = objectName.toLowerCase();
			return cache[key] || (cache[key] = fetch(objectName));
		};
	}

	// The FieldDefs of an object by lower-case name, fetched once per object.
	controls.factory('enzFieldDefs', ['$http', function ($http) {
		return perObject(function (objectName) {
			return $http.get(Engine.PlatformPath + '/api/fieldDef?object=' + encodeURIComponent(objectName)).then(function (response) {
				var defs = {};
				angular.forEach(response.data.Data || [], function (def) { defs[def.Name.toLowerCase()] = def; });
				return defs;
			});
		});
	}]);

	// The records of an object as {Id, Name}, for the choices of a lookup.
	controls.factory('enzLookupRecords', ['$http', function ($http) {
		return perObject(function (objectName) {
			return $http.get(Engine.PlatformPath + '/api/data', { params: { query: 'SELECT Id, Name FROM [' + objectName + '] ORDER BY Name' } }).then(function (response) {
				return $.map(response.data.Data || [], function (r) { return { Id: r.Id, Name: r.Name }; });
			});
		});
	}]);

	// <div enz-field field="Name" ng-model="record" form="formRecord">: a field's label and an input fitting its
	// DisplayAs, bound to record[field]. field is a field's name, or an expression giving an object with Name.
	controls.directive('enzField', ['enzFieldDefs', 'enzLookupRecords', '$compile', function (fieldDefs, lookupRecords, $compile) {
		var inputs = {
			LongText: '<textarea id="{id}" name="{name}" ng-model="record[name]"></textarea>',
			Checkbox: '<input id="{id}" name="{name}" type="checkbox" ng-model="record[name]" />',
			Date: '<input id="{id}" name="{name}" type="date" ng-model="record[name]" />',
			DateTime: '<input id="{id}" name="{name}" type="text" placeholder="yyyy-mm-ddThh:mm:ss" ng-model="record[name]" />',
			Email: '<input id="{id}" name="{name}" type="email" ng-model="record[name]" />',
			Picklist: '<select id="{id}" name="{name}" ng-model="record[name]" ng-options="v.Value as v.Label for v in choices"><option value=""></option></select>',
			Lookup: '<select id="{id}" name="{name}" ng-model="record[name]" ng-options="r.Name for r in choices track by r.Id"><option value=""></option></select>',
			Text: '<input id="{id}" name="{name}" type="text" ng-model="record[name]" />'
		};
		return {
			restrict: 'A',
			scope: { record: '=ngModel' },
			link: function (scope, element, attrs) {
				var field = scope.$parent.$eval(attrs.field);
				scope.name = angular.isObject(field) ? field.Name : attrs.field;
				var shown = null;
				scope.$watch('record.ObjType', function (objType) {
					if (!objType || objType == shown)
						return;
					shown = objType;
					fieldDefs(objType).then(function (defs) {
						var def = defs[scope.name.toLowerCase()] || { Name: scope.name, Label: scope.name, DisplayAs: 'Text' };
						var id = 'enz_' + scope.name + '_' + scope.$id;
						scope.def = def;
						if (def.DisplayAs == 'Picklist')
							scope.choices = def.PickListValues ? JSON.parse(def.PickListValues).Unrelated : [];
						else if (def.DisplayAs == 'Lookup' && def.LookupObject)
							lookupRecords(def.LookupObject).then(function (records) { scope.choices = records; });
						var input = (inputs[def.DisplayAs] || inputs.Text).replace('{id}', id).replace('{name}', scope.name);
						element.html('<label for="' + id + '">{{def.Label}}</label>' + input);
						$compile(element.contents())(scope);
					});
				});
			}
		};
	}]);

	// <enz-actionbar>: Save and Cancel calling the scope's save() and cancel() when its showstandardbuttons is
	// true, and a button for each of its displayButtons ({Label, action}).
	controls.directive('enzActionbar', function () {
		return {
			restrict: 'EA',
			template: '<div class="actionbar">' +
				'<button type="button" class="pure-button pure-button-primary" ng-show="showstandardbuttons" ng-click="save()">Save</button> ' +
				'<button type="button" class="pure-button" ng-show="showstandardbuttons" ng-click="cancel()">Cancel</button> ' +
				'<button type="button" class="pure-button" ng-repeat="b in displayButtons" ng-click="b.action()">{{b.Label}}</button></div>'
		};
	});

	// <div enz-record ng-model="record" displayfields="Name,Label" showstandardbuttons="false">: an enz-field for
	// each listed field, and the action bar when showstandardbuttons is true.
	controls.directive('enzRecord', function () {
		return {
			restrict: 'A',
			template: function (element, attrs) {
				return '<div class="pure-g-r">' + $.map(attrs.displayfields.split(','), function (name) {
					return '<div class="pure-u-1-2" enz-field field="' + $.trim(name) + '" ng-model="' + attrs.ngModel + '"></div>';
				}).join('') + '</div>' + (attrs.showstandardbuttons == 'true' ? '<enz-actionbar></enz-actionbar>' : '');
			}
		};
	});

	// <div enz-conditioneditor ng-model="record.Conditions" object="record.Object.Name">: the conditions text of a
	// record, with the object's fields to put into it.
	controls.directive('enzConditioneditor', ['enzFieldDefs', function (fieldDefs) {
		return {
			restrict: 'A',
			scope: { conditions: '=ngModel', object: '=' },
			template: '<fieldset class="pure-form pure-form-stacked"><legend>Conditions</legend>' +
				'<select ng-model="field" ng-options="f.Name as f.Label for f in fields"><option value="">Field</option></select> ' +
				'<button type="button" class="pure-button" ng-disabled="!field" ng-click="add()">Add field</button>' +
				'<textarea class="conditions" ng-model="conditions" style="width: 100%;" rows="3"></textarea></fieldset>',
			link: function (scope) {
				scope.$watch('object', function (objectName) {
					scope.fields = [];
					if (objectName)
						fieldDefs(objectName).then(function (defs) { scope.fields = $.map(defs, function (def) { return def; }); });
				});
				scope.add = function () {
					scope.conditions = (scope.conditions ? scope.conditions + ' ' : '') + '[' + scope.field + ']';
				};
			}
		};
	}]);
})();
