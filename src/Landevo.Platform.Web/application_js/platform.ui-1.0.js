// The platform's user interface helpers: messages, and the angular module App that pages boot with ng-app="App".
$.fn.errorMessage = function () {
	return this.removeClass('message-info').addClass('message-error').show();
};

$.fn.infoMessage = function () {
	return this.removeClass('message-error').addClass('message-info').show();
};

var App = angular.module('App', ['ngGrid']);
