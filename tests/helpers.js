// Test helpers: the site under test (BASE_URL and WEB_ROOT, set by test.sh), headless Chromium, and users made
// through the JSON API for the tests whose job is not the making of users.
const { chromium } = require('playwright-core');
const fs = require('node:fs');
const path = require('node:path');

const base = process.env.BASE_URL;
const mailFolder = path.join(process.env.WEB_ROOT, 'App_Data', 'Mail');
let counter = 0;

function launch() {
	return chromium.launch({
		executablePath: '/usr/bin/chromium',
		args: ['--no-sandbox', '--disable-gpu', '--disable-quic', '--no-first-run', '--disable-background-networking',
			'--disable-component-update', '--disable-sync']
	});
}

// A new browser context whose page reports script errors to the test.
async function open(browser) {
	const context = await browser.newContext();
	const page = await context.newPage();
	page.errors = [];
	page.on('pageerror', error => page.errors.push(error.message));
	return { context, page, request: context.request };
}

function unique(prefix) {
	return `${prefix}${Date.now().toString(36)}${counter++}@test.example`;
}

// The SetPassword link of the newest mail to that address.
function mailLink(address) {
	const mails = fs.readdirSync(mailFolder).map(name => path.join(mailFolder, name))
		.sort((a, b) => fs.statSync(b).mtimeMs - fs.statSync(a).mtimeMs)
		.map(file => fs.readFileSync(file, 'utf8')).filter(mail => mail.includes(`To: ${address}`));
	const match = mails.length && mails[0].match(/http\S+\/SetPassword\?token=\w+/);
	return match ? match[0] : null;
}

async function api(request, method, url, body) {
	const response = await request[method](base + url, body === undefined ? {} : { data: body });
	return response.json();
}

// Registers an organization whose user has set a password; the user's names and secrets.
async function newUser(request) {
	const user = { username: unique('user'), password: 'Secret-1', question: 'In which city were you born?', answer: 'Pune' };
	await api(request, 'post', '/api/org', { action: 'Create', data: {
		org: { Name: `Org of ${user.username}` }, user: { Username: user.username, Email: user.username, FirstName: 'Test', LastName: 'User' }, SendEmail: true } });
	const token = mailLink(user.username).split('token=')[1];
	await api(request, 'post', '/api/identity', { action: 'SetPassword', Data: { Token: token, SecurityQuestion: user.question,
		SecurityAnswer: user.answer, NewPassword: user.password, ConfirmPassword: user.password } });
	return user;
}

// Signs in through the layout's form post, as Engine.login does; the context keeps the session cookie.
async function signIn(request, user, password = user.password) {
	const response = await request.post(`${base}/Platform/Login`, { form: { username: user.username, password, returnUrl: 'json:home' } });
	return response.json();
}

// Signs the page in through the layout's sign-in form.
async function signInWithForm(page, user, password = user.password) {
	await page.goto(`${base}/Home`);
	await page.fill('#formLogin [name=username]', user.username);
	await page.fill('#formLogin [name=password]', password);
	await page.click('#formLogin .btnLogin');
}

module.exports = { base, launch, open, unique, mailLink, api, newUser, signIn, signInWithForm };
