// Module enz.layout: the layout editor. A Layout record keeps its sections in Sections, as JSON text in the
// database: [{ Label, Fields: [{ Name }] }].
(function () {
	var layout = angular.module('enz.layout', ['enz.controls']);

	// <div enz-label ng-model="section.Label">: a label edited in place.
	layout.directive('enzLabel', function () {
		return {
			restrict: 'A',
			scope: { label: '=ngModel' },
			template: '<input type="text" ng-model="label" />'
		};
	});

	// <div enz-layouteditor="record">: the fields of the layout's object on the left, with a search box; the
	// sections on the right. A click on a field puts it into the chosen section; the sections' fields sort by
	// dragging, and leave by their remove button.
	layout.directive('enzLayouteditor', ['enzFieldDefs', '$timeout', function (fieldDefs, $timeout) {
		return {
			restrict: 'A',
			scope: { record: '=enzLayouteditor' },
			template:
				'<div class="left"><div class="fields">' +
				'<div><input type="search" ng-model="search" placeholder="Search fields" /></div>' +
				'<div ng-repeat="f in fields | filter:search" class="field" ng-click="addField(f)" title="{{f.Name}}">{{f.Label}}</div>' +
				'</div></div>' +
				'<div class="sections">' +
				'<button type="button" class="pure-button" ng-click="addSection()">Add Section</button>' +
				'<div class="section" ng-repeat="section in sections" ng-click="select($index)">' +
				'<header ng-class="{selected: $index == selected}"><span class="toolbar"><button type="button" class="pure-button" ng-click="removeSection($index); $event.stopPropagation()">Remove</button></span>' +
				'<div enz-label ng-model="section.Label"></div></header>' +
				'<div class="pure-g-r">' +
				'<div class="pure-u-1-2 pure-u-input" ng-repeat="field in section.Fields" data-index="{{$index}}">' +
				'<span class="toolbar"><button type="button" class="pure-button" ng-click="removeField(section, $index)">x</button></span>' +
				'<label>{{label(field)}}</label><input type="text" readonly /></div>' +
				'</div></div></div>',
			link: function (scope, element) {
				scope.selected = 0;

				function load(record) {
					var sections = record && record.Sections;
					scope.sections = angular.isString(sections) ? JSON.parse(sections) : (sections || []);
					if (record)
						record.Sections = scope.sections;
					scope.selected = Math.max(0, scope.sections.length - 1);
				}

				scope.$watch('record', load);
				// The page broadcasts setPristine with the record that it has just saved, outside a digest.
				scope.$on('setPristine', function (event, record) {
					scope.record = record;
					load(record);
					if (!scope.$root.$$phase)
						scope.$apply();
				});
				scope.$watch('record.Object.Name', function (objectName) {
					scope.fields = [];
					if (objectName)
						fieldDefs(objectName).then(function (defs) {
							scope.fields = $.map(defs, function (def) { return def.IsSystemField ? null : def; });
						});
				});
				// Dragging a field within a section changes its place in the section's Fields.
				scope.$watch(function () { return element.find('.section > .pure-g-r').length; }, function () {
					$timeout(function () {
						element.find('.section > .pure-g-r').each(function (index, container) {
							$(container).sortable({
								items: '> .pure-u-input',
								update: function () {
									var fields = scope.sections[index].Fields.slice();
									var order = $(container).children('.pure-u-input').map(function () { return +$(this).attr('data-index'); }).get();
									$(container).sortable('cancel');
									scope.$apply(function () {
										scope.sections[index].Fields = $.map(order, function (i) { return fields[i]; });
									});
								}
							});
						});
					});
				});

				scope.label = function (field) {
					var def = $.grep(scope.fields, function (f) { return f.Name == field.Name; })[0];
					return def ? def.Label : field.Name;
				};
				scope.select = function (index) {
					scope.selected = index;
				};
				scope.addSection = function () {
					scope.sections.push({ Label: 'Section ' + (scope.sections.length + 1), Fields: [] });
					scope.selected = scope.sections.length - 1;
				};
				scope.removeSection = function (index) {
					scope.sections.splice(index, 1);
					scope.selected = Math.max(0, scope.sections.length - 1);
				};
				scope.addField = function (def) {
					if (!scope.sections.length)
						scope.addSection();
					var fields = scope.sections[scope.selected].Fields;
					if (!$.grep(fields, function (f) { return f.Name == def.Name; }).length)
						fields.push({ Name: def.Name });
				};
				scope.removeField = function (section, index) {
					section.Fields.splice(index, 1);
				};
			}
		};
	}]);
})();
