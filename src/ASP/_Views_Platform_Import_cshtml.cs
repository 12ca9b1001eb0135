namespace ASP
{
    #line 1 "Views/Platform/Import.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    
    #line 3 "Views/Platform/Import.cshtml"
    using Landevo.Platform.Objects;
    
    #line default
    #line hidden
    
    #line 4 "Views/Platform/Import.cshtml"
    using Landevo.Platform.Querying;
    
    #line default
    #line hidden
    
    #line 5 "Views/Platform/Import.cshtml"
    using Landevo.Platform;
    
    #line default
    #line hidden
    
    #line 6 "Views/Platform/Import.cshtml"
    using Landevo.Platform.Web;
    
    #line default
    #line hidden
    using WebMatrix.Data;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Platform/Import.cshtml")]
    public class _Views_Platform_Import_cshtml : System.Web.Mvc.WebViewPage<Landevo.Platform.Web.UI.PlatformPageContext>
    {
        public _Views_Platform_Import_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 8 "Views/Platform/Import.cshtml"
  
	ViewBag.Title = "Import";


            
            #line default
            #line hidden
WriteLiteral(@"

<style>
	table.mapping {
		border: 1px solid #808080;
		width: 500px;
	}

	table.fields {
		border: 1px solid #808080;
		width: 250px;
	}

	td {
		border: 1px solid #808080;
	}

		td.dropHolder {
			border: 1px dashed #808080;
			background-color: #e2dede;
		}

	.dragField {
		cursor: default;
		border: 1px solid #808080;
		font-size: 90%;
		padding-left: 0.4em;
	}
</style>
<div id=""tabs"" ng-app=""App"">
	<ul>
		<li><a href=""#tabImportTool"">Import Tool</a></li>
		<li><a href=""#tabImportLog"" id=""tabButtonImportLog"">Log</a></li>
	</ul>
	<div id=""tabImportTool"">
		<div id=""importTool"" ng-controller=""ImportController"">
			<form class=""pure-form pure-form-stacked"">
				<fieldset>
					<legend>Importer</legend>
					<div id=""error""></div>
					<div class=""pure-g-r"">
						<div class=""pure-u-1-2"">
							<label for=""inputFile"">Input file</label>
							<input id=""inputFile"" type=""file"" ng-model=""inputFile"" onchange=""angular.element(this).scope().loadHeader()"">
						</div>

						<div class=""pure-u-1-2"">
							<label for=""object"">Object</label>
							<select id=""object"" ng-change=""OnObjectChange()"" ng-model=""import.objectName"" ng-options=""c.Name as c.Name for c in objects""></select>
						</div>

						<div class=""pure-u-1-2"">
							<label for=""fieldMapping"">Field Mapping</label>
							<select id=""fieldMapping"" ng-change=""OnFieldMappingChange()"" ng-model=""import.selectedFieldMapping"" ng-options=""m.Name for m in fieldMappings""></select>
						</div>
					</div>

					<button type=""button"" ng-click=""deleteMapping(import.selectedFieldMapping)"" ng-disabled=""!import.selectedFieldMapping"" class=""pure-button pure-button-error"">Delete Mapping</button>
					<button type=""button"" ng-click=""saveMapping(import.selectedFieldMapping)"" ng-disabled=""!import.selectedFieldMapping"" class=""pure-button"">Save Mapping</button>
					<button type=""button"" ng-click=""saveMappingAs()"" ng-disabled=""!import.objectName"" class=""pure-button"">Save Mapping As</button>
					<div>
						<br />
					</div>
					<button type=""button"" ng-click=""clearMap()"" class=""pure-button pure-button-primary"">Clear Mappings</button>
					<button type=""button"" ng-click=""autoMap()"" class=""pure-button pure-button-primary"">Auto Map</button>
					<button type=""button"" ng-click=""importFile()"" ng-disabled=""bIsMappingDirty"" class=""pure-button pure-button-primary"" style=""float: right;"">Import</button>
				</fieldset>
				<table style=""border: 0px; width: 100%;"">
					<tr>
						<td style=""vertical-align: top;"">
							<table class=""mapping"" style=""width: 500px;"">
								<tr>
									<td>Object Field</td>
									<td>CSV Field</td>
								</tr>
								<tr ng-repeat=""f in objectFields"" id=""row__{{f.Name}}"">
									<td title=""f.Label"" style=""min-width: 250px;"">{{f.Name}}</td>
									<td class=""dropHolder"" style=""min-width: 250px;""></td>
								</tr>
							</table>
						</td>
						<td style=""width: 50px;""></td>
						<td style=""vertical-align: top; min-width: 200px;"">
							<div>CSV Fields</div>
							<div id=""dragFields"" style=""min-width: 250px;"">
								<div ng-repeat=""h in csvHeaderFields"" class=""dragField"" fieldname=""{{h}}"">{{h}}</div>
							</div>
				</table>
				</td></tr></table>
			</form>
			<div id=""panelSaveMappingAs"" style=""display: none;"" title=""Save Mapping As"">
				<form class=""pure-form pure-form-stacked"">
					<fieldset>
						<div class=""pure-g-r"">
							<div id=""errorSaveAs"" class=""pure-u-1""></div>
							<div class=""pure-u-1"">
								<label for=""mappingName"">Mapping Name</label>
								<input id=""mappingName"" type=""text"" ng-model=""import.fieldMapping.Name"">
							</div>
							<div class=""pure-u-1"">
								<label for=""mappingcomments"">comments</label>
								<textarea id=""mappingcomments"" ng-model=""import.fieldMapping.Comments""></textarea>
							</div>
							<button ng-click=""saveMapping(null)"" type=""button"" class=""pure-button pure-button-primary"">Save</button>
						</div>
					</fieldset>
				</form>
			</div>
		</div>
	</div>
	<div id=""tabImportLog"">
");

WriteLiteral("\t\t");

            
            #line 164 "Views/Platform/Import.cshtml"
		 Write(Model.Controls.ngListView("View", "Object,InputFile,OutputFile,Status,StartedOn,CompletedOn,ErrorMessage", "ImportLog", "", DeletedOption.NoneAndDeleted));

            
            #line default
            #line hidden
WriteLiteral("\r\n\t</div>\r\n</div>\r\n");


WriteLiteral("\r\n<script lang=\"javascript\">\r\n\t\r\n\tfunction ImportController($scope,$timeout,$http)\r\n\t{\r\n\t\t$scope.import = {objectName: \'\',inputFile:null, fieldMapping: {objType: \'ImportFieldSettings\'}}\r\n\t\t$scope.objects = ");


            
            #line default
            #line hidden
            
            #line 173 "Views/Platform/Import.cshtml"
                    Write(Html.Raw(Landevo.Platform.Objects.JsonObject.SerializeForScript(Landevo.Platform.Engine.GetAllObjectDef(Model.Session.Id, DeletedOption.NoneAndDeleted).Data)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n\r\n");


WriteLiteral("\t\t$scope.bIsMappingDirty = true;\r\n\t\t$scope.reader = new FileReader();\r\n\t\t$scope.csvHeaderFields = [];\r\n\t\t$scope.csvHeaderFieldsMap = {};\r\n\t\t$scope.objectFields = [];\r\n\t\t$scope.objectFieldsMap = {};\r\n\t\t$scope.fieldMappings = [];\r\n\r\n\t\t$scope.saveMappingAs = function(){$(\"#panelSaveMappingAs\").dialog({isModal: true, height: 300, width: 400});}\r\n\r\n\t\t$scope.sendImportData = function(evt){\r\n\t\t\tif (evt.target.readyState == FileReader.DONE) { // DONE == 2\r\n\t\t\t\t$.ajax({\r\n\t\t\t\t\turl: \'");


            
            #line default
            #line hidden
            
            #line 186 "Views/Platform/Import.cshtml"
               Write(SystemVars.ApplicationBaseUrl);

            
            #line default
            #line hidden
WriteLiteral("/api/import\',\r\n\t\t\t\t\t\ttype: \"POST\",\r\n\t\t\t\t\t\tcontentType: \"application/octet-stream\",\r\n\t\t\t\t\t\tdataType: \"json\",\r\n\t\t\t\t\t\theaders: {action: \'Save\', mappingId : $scope.import.selectedFieldMapping.Id, objectName : $scope.import.objectName},\r\n\t\t\t\t\t\tprocessData: false,\r\n\t\t\t\t\t\tdata: evt.target.result,\r\n\t\t\t\t\t\tcomplete: function () {\r\n\t\t\t\t\t\t\tHideProcessing();\r\n\t\t\t\t\t\t},\r\n\t\t\t\t\t\terror: function (xhr, status, error) { HideProcessing(); showXHRError(xhr, status, error, errorElement);},\r\n\t\t\t\t\t\tsuccess: function (data) {\r\n\t\t\t\t\t\t\tshowError(data);\r\n\t\t\t\t\t\t\tif (data.Success) {\r\n\t\t\t\t\t\t\t\talert(\'Import queued successfully\');\r\n\t\t\t\t\t\t\t}\r\n\t\t\t\t\t\t\telse if (data.ErrorCode == \'SessionExpired\') {\r\n\t\t\t\t\t\t\t\tloginPrompt();\r\n\t\t\t\t\t\t\t}\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t});\r\n\t\t}\r\n\t\t\t}\r\n\r\n\t$scope.importFile = function(){\r\n\t\tif (window.File && window.FileReader && window.FileList && window.Blob) {\r\n\t\t\tvar inputFile = document.getElementById(\'inputFile\');\r\n\t\t\tif( document.getElementById(\'inputFile\').files.length > 0 ){\r\n\t\t\t\tvar file = document.getElementById(\'inputFile\').files[0];\r\n\t\t\t\t$scope.reader.onloadend = $scope.sendImportData;\r\n\t\t\t\t$scope.reader.readAsBinaryString(file);\r\n\t\t\t\tShowProcessing();\r\n\t\t\t}\r\n\t\t} else {\r\n\t\t\talert(\'The File APIs are not fully supported in this browser.\');\r\n\t\t}\r\n\t}\r\n\r\n\t$scope.parseHeader = function(evt) {\r\n\t\tif (evt.target.readyState == FileReader.DONE) { // DONE == 2\r\n\t\t\tEngine.post(\'");


            
            #line default
            #line hidden
            
            #line 215 "Views/Platform/Import.cshtml"
                   Write(SystemVars.ApplicationBaseUrl);

            
            #line default
            #line hidden
WriteLiteral("/api/import\', {action : \'ParseHeader\', data: {csvData: evt.target.result}}, function(data){\r\n\t\t\t\tif( data.Success ){\r\n\t\t\t\t\t$(\"#error\").hide();\r\n\t\t\t\t\t$scope.csvHeaderFields = data.Data;\r\n\t\t\t\t\t$scope.csvHeaderFieldsMap = {};\r\n\t\t\t\t\t$.each( $scope.csvHeaderFields, function(index, field){\r\n\t\t\t\t\t\t$scope.csvHeaderFieldsMap[field.toLowerCase()] = field;\r\n\t\t\t\t\t});\r\n\t\t\t\t\t$scope.$apply();\r\n\t\t\t\t\t$timeout($scope.makeSortable);\r\n\t\t\t\t}\r\n\t\t\t});\r\n\t\t}\r\n\t};\r\n\r\n\t$scope.clearMap = function(){\r\n\t\t$.each($(\"tr[id^=\'row__\']\"), function(index, row){\r\n\t\t\tvar field = $(row).find(\'[fieldname]\');\r\n\t\t\tif( field && field.length ){\r\n\t\t\t\tfield.parent().addClass(\'dropHolder\')\r\n\t\t\t\tfield.remove();\r\n\t\t\t}\r\n\t\t});\r\n\t\t$scope.bIsMappingDirty = true;\r\n\t}\r\n\r\n\t$scope.OnFieldMappingChange = function(){\r\n\t\tif( $scope.import.selectedFieldMapping && $scope.import.selectedFieldMapping.Mappings){\r\n\t\t\t$scope.clearMap();\r\n\t\t\tvar mappings = JSON.parse($scope.import.selectedFieldMapping.Mappings);\r\n\t\t\tfor(var fieldName in mappings ) {\r\n\t\t\t\tvar lowerName = fieldName.toLowerCase();\r\n\t\t\t\tvar fieldDef = $scope.objectFieldsMap[lowerName];\r\n\t\t\t\tif( fieldDef ) {\r\n\t\t\t\t\t$(\'#row__\' + fieldDef.Name).find(\'.dropHolder\').html(\'<div fieldname=\"\' + mappings[fieldName] + \'\">\' + mappings[fieldName] + \'<span class=\"ui-icon ui-icon-trash del\" style=\"float:right;\"></span></div>\').find(\'.del\').click($scope.deleteField);\r\n\t\t\t\t\t$(\'#row__\' + fieldDef.Name).find(\'.dropHolder\').removeClass(\'dropHolder\');\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t}\r\n\t\t$scope.bIsMappingDirty = false;\r\n\t}\r\n\r\n\t$scope.autoMap = function(){\r\n\t\tif( $scope.csvHeaderFields && $scope.csvHeaderFields.length > 0 && $scope.objectFields && $scope.objectFields.length > 0 ){\r\n\t\t\t$.each( $scope.objectFields, function(index, field){\r\n\t\t\t\tvar lowerName = field.Name.toLowerCase();\r\n\t\t\t\tvar fieldName = $scope.csvHeaderFieldsMap[lowerName];\r\n\t\t\t\tif( fieldName ) {\r\n\t\t\t\t\t$(\'#row__\' + field.Name).find(\'.dropHolder\').html(\'<div fieldname=\"\' + fieldName+ \'\">\' + fieldName + \'<span class=\"ui-icon ui-icon-trash del\" style=\"float:right;\"></span></div>\').find(\'.del\').click($scope.deleteField);\r\n\t\t\t\t\t$(\'#row__\' + field.Name).find(\'.dropHolder\').removeClass(\'dropHolder\');\r\n\t\t\t\t}\r\n\t\t\t});\r\n\t\t}\r\n\t\t$scope.bIsMappingDirty = true;\r\n\t}\r\n\r\n\t$scope.deleteField = function(e){\r\n\t\t$(e.target).parent().parent().addClass(\"dropHolder\");\r\n\t\t$(e.target).parent().remove();\r\n\t\t$(\"#importTool\").scope().bIsMappingDirty = true;\r\n\t\t$(\"#importTool\").scope().$apply();\r\n\t}\r\n\r\n\t$scope.deleteMapping = function(mapping){\r\n\t\tif( confirm(\'Are you sure you want to delete Mapping? \' + mapping.Name) ){\r\n\t\t\tEngine.delete(mapping, function(data){\r\n\t\t\t\tif( data.Success ) {\r\n\t\t\t\t\t$.each($scope.fieldMappings, function(index,mapping){\r\n\t\t\t\t\t\tif( mapping && mapping.Id == data.Data.Id ) {\r\n\t\t\t\t\t\t\t$scope.fieldMappings.splice(index, 1);\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t});\r\n\t\t\t\t\t\r\n\t\t\t\t\t$scope.$apply();\r\n\t\t\t\t}\r\n\t\t\t});\r\n\t\t}\r\n\t}\r\n\r\n\t$scope.saveMapping = function(mappingSelected){\r\n\t\tvar mapping = {};\r\n\t\tif(  $scope.objectFields ){\r\n\t\t\t$.each( $scope.objectFields, function(index, field){\r\n\t\t\t\tvar csvField = $(\'#row__\' + field.Name).find(\'[fieldname]\').attr(\"fieldname\");\r\n\t\t\t\tif( csvField )\r\n\t\t\t\t\tmapping[field.Name] = csvField;\r\n\t\t\t});\r\n\t\t}\r\n\r\n\t\tif( !mappingSelected ) {\r\n\t\t\t$(\"#panelSaveMappingAs\").dialog(\'close\');\r\n\t\t\t$scope.import.fieldMapping.ObjType = \'ImportFieldSettings\';\r\n\t\t\t$scope.import.fieldMapping.Mappings = JSON.stringify(mapping);\r\n\t\t\t$scope.import.fieldMapping.Object = $scope.import.objectName;\r\n\t\t\tmappingSelected = $scope.import.fieldMapping;\r\n\t\t}\r\n\t\telse{\r\n\t\t\tmappingSelected.Mappings = JSON.stringify(mapping);\r\n\t\t}\r\n\r\n\t\tEngine.save(mappingSelected, function(data){\r\n\t\t\tif( data.Success ) {\r\n\t\t\t\t$scope.bIsMappingDirty = false;\r\n\t\t\t\tif( data.IsCreated ){\r\n\t\t\t\t\t$scope.fieldMappings.push(data.Data);\r\n\t\t\t\t\t$scope.import.selectedFieldMapping = data.Data;\r\n\t\t\t\t}\r\n\t\t\t\t$scope.$apply();\r\n\t\t\t}\r\n\t\t}, \'errorSaveAs\');\r\n\t}\r\n\r\n\tvar copyHelper;\r\n\t$scope.makeSortable = function(){\r\n\t\t$(\'#dragFields\').sortable({connectWith: \".dropHolder\", helper: function (e, li) {\r\n\t\t\tcopyHelper = li.clone().insertAfter(li);\r\n\t\t\treturn li.clone();\r\n\t\t},\r\n\t\t\tstop: function (e) {\r\n\t\t\t\tcopyHelper && copyHelper.remove();\r\n\t\t\t}\r\n\t\t});\r\n\t\t$(\'.dropHolder\').sortable({\r\n\t\t\treceive: function(e){\r\n\t\t\t\tcopyHelper = null;\r\n\t\t\t\t$(e.target).find(\'div\').append(\'<span class=\"ui-icon ui-icon-trash del\" style=\"float:right;\"></span>\').find(\'.del\').click($scope.deleteField);\r\n\t\t\t\t$(e.target).removeClass(\"dropHolder\");\r\n\t\t\t\t$(\"#importTool\").scope().bIsMappingDirty = true;\r\n\t\t\t\t$(\"#importTool\").scope().$apply();\r\n\t\t\t}\r\n\t\t})\r\n\t}\r\n\r\n\t$scope.OnObjectChange = function(){\r\n\t\t$scope.import.selectedFieldMapping = null;\r\n\t\tRESTGet(\'");


            
            #line default
            #line hidden
            
            #line 303 "Views/Platform/Import.cshtml"
            Write(SystemVars.ApplicationBaseUrl);

            
            #line default
            #line hidden
WriteLiteral("/api/fieldDef?object=\' + $scope.import.objectName, function(data){\r\n\t\t\tif( data.Success ) {\r\n\t\t\t\t$(\"#error\").hide();\r\n\t\t\t\t$scope.objectFields = data.Data;\r\n\t\t\t\t$scope.objectFieldsMap = {};\r\n\t\t\t\t$.each( $scope.objectFields, function(index, field){\r\n\t\t\t\t\t$scope.objectFieldsMap[field.Name.toLowerCase()] = field;\r\n\t\t\t\t});\r\n\t\t\t\t$scope.$apply();\r\n\t\t\t\t$timeout($scope.makeSortable);\r\n\t\t\t}\r\n\t\t});\r\n\r\n\t\tRESTGet(\'");


            
            #line default
            #line hidden
            
            #line 313 "Views/Platform/Import.cshtml"
            Write(SystemVars.ApplicationBaseUrl);

            
            #line default
            #line hidden
WriteLiteral("/api/data?query=Select Id, Name, Mappings, Comments, Object From [ImportFieldSettings] Where Object = \\\'\' + $scope.import.objectName + \'\\\'\', function(data){\r\n\t\t\t$(\"#error\").hide();\r\n\t\t\t$scope.fieldMappings = data.Data;\r\n\t\t\t$scope.$apply();\r\n\t\t});\r\n\t}\r\n\r\n\t$scope.loadHeader = function(e){\r\n\t\tif (window.File && window.FileReader && window.FileList && window.Blob) {\r\n\t\t\tvar inputFile = document.getElementById(\'inputFile\');\r\n\t\t\tif( document.getElementById(\'inputFile\').files.length > 0 ){\r\n\t\t\t\tvar file = document.getElementById(\'inputFile\').files[0];\r\n\t\t\t\t$scope.reader.onloadend = $scope.parseHeader;\r\n\t\t\t\tvar blob = file.slice(0, 10240);\r\n\t\t\t\t$scope.reader.readAsBinaryString(blob);\r\n\t\t\t}\r\n\t\t} else {\r\n\t\t\talert(\'The File APIs are not fully supported in this browser.\');\r\n\t\t}\r\n\t}\r\n}\r\n\r\n$(function(){\r\n\t$(\"#tabs\").tabs({\r\n\t\tactivate: function( event, ui ) {\r\n\t\t\t$(window).resize();\r\n\t\t}\r\n\t});\r\n})\r\n</script>\r\n");


        }
    }
}
#pragma warning restore 1591
