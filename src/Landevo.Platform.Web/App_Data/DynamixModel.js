{ "Objects": [
	{ "Name": "EmailTemplate", "Label": "Email Template", "Fields": [
		{ "Name": "Type", "DisplayAs": "Picklist", "PickListValues": [ "Text", "HTML" ] },
		{ "Name": "Subject" },
		{ "Name": "ObjectName", "Label": "Object", "DisplayAs": "Lookup", "LookupObject": "ObjectDef" },
		{ "Name": "From", "DisplayAs": "Email" },
		{ "Name": "PlainTextBody", "Label": "Plain Text Body", "DisplayAs": "LongText" },
		{ "Name": "HTMLBody", "Label": "HTML Body", "DisplayAs": "LongText" },
		{ "Name": "HtmlPage", "Label": "HTML Page", "DisplayAs": "LongText" },
		{ "Name": "PlainTextPage", "Label": "Plain Text Page", "DisplayAs": "LongText" } ] },
	{ "Name": "EventHandler", "Label": "Event Handler", "Fields": [
		{ "Name": "Label" },
		{ "Name": "IsActive", "Label": "Active", "DisplayAs": "Checkbox" },
		{ "Name": "ObjectName", "Label": "Object", "DisplayAs": "Lookup", "LookupObject": "ObjectDef" },
		{ "Name": "Action", "DisplayAs": "Picklist", "PickListValues": [ "Insert", "Update", "Delete" ] },
		{ "Name": "Condition", "DisplayAs": "LongText" } ] },
	{ "Name": "EventHandlerScheduler", "Label": "Event Handler Action", "Fields": [
		{ "Name": "EventHandler", "Label": "Event Handler", "DisplayAs": "Lookup", "LookupObject": "EventHandler" },
		{ "Name": "ScheduleOn", "Label": "Schedule On" } ] },
	{ "Name": "EventHandlerUpdateField", "Label": "Field Update", "Fields": [
		{ "Name": "EventHandlerScheduler", "Label": "Action", "DisplayAs": "Lookup", "LookupObject": "EventHandlerScheduler" },
		{ "Name": "Field", "DisplayAs": "Lookup", "LookupObject": "FieldDef" },
		{ "Name": "Value", "DisplayAs": "LongText" } ] },
	{ "Name": "EventHandlerCreateRecord", "Label": "Record To Create", "Fields": [
		{ "Name": "EventHandlerScheduler", "Label": "Action", "DisplayAs": "Lookup", "LookupObject": "EventHandlerScheduler" },
		{ "Name": "ObjectName", "Label": "Object", "DisplayAs": "Lookup", "LookupObject": "ObjectDef" },
		{ "Name": "Fields", "DisplayAs": "LongText" } ] },
	{ "Name": "EventHandlerSendEmail", "Label": "Mail To Send", "Fields": [
		{ "Name": "EventHandlerScheduler", "Label": "Action", "DisplayAs": "Lookup", "LookupObject": "EventHandlerScheduler" },
		{ "Name": "Template", "DisplayAs": "Lookup", "LookupObject": "EmailTemplate" },
		{ "Name": "From", "DisplayAs": "LongText" },
		{ "Name": "To", "DisplayAs": "LongText" },
		{ "Name": "CC", "DisplayAs": "LongText" },
		{ "Name": "BCC", "DisplayAs": "LongText" } ] },
	{ "Name": "ImportFieldSettings", "Label": "Import Field Mapping", "Fields": [
		{ "Name": "Object" },
		{ "Name": "Mappings", "DisplayAs": "LongText" },
		{ "Name": "Comments", "DisplayAs": "LongText" } ] },
	{ "Name": "ImportLog", "Label": "Import Log", "Fields": [
		{ "Name": "Object" },
		{ "Name": "InputFile", "Label": "Input File" },
		{ "Name": "OutputFile", "Label": "Output File" },
		{ "Name": "Status" },
		{ "Name": "StartedOn", "Label": "Started On", "DisplayAs": "DateTime" },
		{ "Name": "CompletedOn", "Label": "Completed On", "DisplayAs": "DateTime" },
		{ "Name": "ErrorMessage", "Label": "Error Message", "DisplayAs": "LongText" } ] },
	{ "Name": "Report", "Fields": [] }
] }
