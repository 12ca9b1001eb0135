// The platform's browser side: the global Engine (the layout sets PlatformPath, AppPath and CDNBaseUrl) and the
// helpers that the pages call. Every answer of the JSON API is an Error: Success, ErrorMessage, ErrorCode, Data.
var Engine = {
	PlatformPath: '',
	AppPath: '',
	CDNBaseUrl: '',

	// Sends a request to the JSON API. A callback gets every answer; without one, or with an element named for
	// errors, the answer's message is shown there. An expired session opens the layout's re-sign-in form.
	request: function (method, url, data, callback, errorElementId) {
		ShowProcessing();
		$.ajax({
			url: url,
			type: method,
			contentType: 'application/json',
			data: data === null ? undefined : JSON.stringify(data),
			dataType: 'json',
			cache: false,
			complete: HideProcessing,
			error: function (xhr, status, error) { showXHRError(xhr, status, error, errorElementId); },
			success: function (answer) {
				if (answer.ErrorCode == 'SessionExpired' && window.loginPrompt)
					loginPrompt();
				if (!callback || errorElementId)
					showError(answer, errorElementId);
				if (callback)
					callback(answer);
			}
		});
	},

	post: function (url, data, callback, errorElementId) {
		Engine.request('POST', url, data, callback, errorElementId);
	},

	get: function (url, callback, errorElementId) {
		Engine.request('GET', url, null, callback, errorElementId);
	},

	save: function (record, callback, errorElementId) {
		Engine.post(Engine.PlatformPath + '/api/data', { action: 'Save', Data: record }, callback, errorElementId);
	},

	'delete': function (record, callback, errorElementId) {
		Engine.post(Engine.PlatformPath + '/api/data', { action: 'Delete', Data: record }, callback, errorElementId);
	},

	// The click handler of the layout's sign-in buttons: posts the button's form; the main form then goes to the
	// page that the answer names, the re-sign-in form closes.
	login: function () {
		var form = $(this).closest('form');
		var message = form.find('#errorLogin');
		if (!message.length)
			message = $('<div id="errorLogin"></div>').appendTo(form);
		$.ajax({
			url: form.attr('action'),
			type: 'POST',
			data: form.serialize(),
			dataType: 'json',
			error: function (xhr, status, error) { message.text(error || status).errorMessage(); },
			success: function (answer) {
				if (!answer.Success)
					message.text(answer.ErrorMessage).errorMessage();
				else if (form.attr('id') == 'formRelogin') {
					form.find('[name=password]').val('');
					message.hide();
					OnSuccessfulRelogin();
				}
				else
					window.location = Engine.AppPath + '/' + answer.Data;
			}
		});
	},

	resetMyPassword: function (userName, securityAnswer, callback) {
		Engine.post(Engine.PlatformPath + '/api/identity', { action: 'ResetPassword', Data: { UserName: userName, SecurityAnswer: securityAnswer } }, callback);
	},

	setPassword: function (data, callback) {
		Engine.post(Engine.PlatformPath + '/api/identity', { action: 'SetPassword', Data: data }, callback);
	}
};

// The element that showXHRError writes into when a page names no other.
var errorElement = 'error';

function RESTGet(url, callback, errorElementId) {
	Engine.get(url, callback, errorElementId);
}

function ShowProcessing() {
	$.blockUI({ message: 'Processing...', fadeIn: 0, fadeOut: 0 });
}

function HideProcessing() {
	$.unblockUI({ fadeOut: 0 });
}

// Shows an answer's message: an error as such, a success's message as information.
function showError(answer, elementId) {
	var element = $('#' + (elementId || errorElement)).first();
	if (!answer.Success)
		element.text(answer.ErrorMessage || 'Failed').errorMessage();
	else if (answer.ErrorMessage)
		element.text(answer.ErrorMessage).infoMessage();
	else
		element.hide();
}

function showXHRError(xhr, status, error, elementId) {
	$('#' + (elementId || errorElement)).first().text('The request failed: ' + (error || status) + ' (' + xhr.status + ')').errorMessage();
}

// The query string's parameters, their names in lower case.
$.parseParams = function (query) {
	var params = {};
	$.each((query === undefined ? window.location.search.substring(1) : query).split('&'), function (index, pair) {
		var at = pair.indexOf('=');
		if (pair)
			params[decodeURIComponent(at < 0 ? pair : pair.substring(0, at)).toLowerCase()] = at < 0 ? '' : decodeURIComponent(pair.substring(at + 1).replace(/\+/g, ' '));
	});
	return params;
};
