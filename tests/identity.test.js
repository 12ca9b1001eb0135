// The identity jobs through their pages: register, set a password from the mail, sign in and out, re-sign-in,
// reset and change the password; and the error paths they rest on.
const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { base, launch, open, unique, mailLink, api, newUser, signIn, signInWithForm } = require('./helpers');

let browser;
before(async () => { browser = await launch(); });
after(async () => { await browser.close(); });

test('a registered organisation\'s user sets a password from the mailed link and signs in', async () => {
	const { page } = await open(browser);
	const username = unique('owner');
	await page.goto(`${base}/RegisterOrg`);
	await page.fill('input[name=Name]', 'Acme Test');
	await page.locator('input[name=Username]').fill(username);
	await page.locator('fieldset').nth(1).locator('input[name=Email]').fill(username);
	await page.click('text=Submit');
	await page.waitForSelector('#error.message-info');
	assert.match(await page.textContent('#error'), /registered/);

	await page.goto(mailLink(username));
	await page.selectOption('select[ng-model="data.SecurityQuestion"]', { label: 'In which city were you born?' });
	await page.fill('input[ng-model="data.SecurityAnswer"]', 'Pune');
	await page.fill('input[ng-model="data.NewPassword"]', 'First-1');
	await page.fill('input[ng-model="data.ConfirmPassword"]', 'First-1');
	await page.click('text=Submit');
	await page.waitForURL(`${base}/`);

	await signInWithForm(page, { username }, 'First-1');
	await page.waitForURL(/\/home$/);
	assert.match(await page.textContent('#welcome'), /Welcome/);
	assert.ok(await page.isVisible('#menuSidebar'));
	assert.deepStrictEqual(page.errors, []);
});

test('a SetPassword link works once, and an unknown one not at all', async () => {
	const { request } = await open(browser);
	const user = await newUser(request);
	const reset = await api(request, 'post', '/api/identity', { action: 'ResetPassword', Data: { UserName: user.username, SecurityAnswer: user.answer } });
	assert.ok(reset.Success);
	const data = { Token: mailLink(user.username).split('token=')[1], SecurityQuestion: user.question, SecurityAnswer: 'x', NewPassword: 'B-2', ConfirmPassword: 'B-2' };
	assert.ok((await api(request, 'post', '/api/identity', { action: 'SetPassword', Data: data })).Success);
	const again = await api(request, 'post', '/api/identity', { action: 'SetPassword', Data: data });
	assert.strictEqual(again.ErrorCode, 'InvalidToken');
	const unknown = await api(request, 'post', '/api/identity', { action: 'SetPassword', Data: { ...data, Token: 'nope' } });
	assert.strictEqual(unknown.ErrorCode, 'InvalidToken');
	assert.ok((await signIn(request, user, 'B-2')).Success);
});

test('sign-in refuses a wrong password and an unknown user', async () => {
	const { page, request } = await open(browser);
	const user = await newUser(request);
	await signInWithForm(page, user, 'wrong');
	await page.waitForSelector('#formLogin #errorLogin.message-error');
	assert.match(await page.textContent('#formLogin #errorLogin'), /Invalid username or password/);
	assert.ok(await page.isHidden('#menuSidebar'));
	assert.strictEqual((await signIn(request, { username: unique('nobody') }, 'x')).ErrorCode, 'LoginFailed');
});

test('sign-out ends the session, and a page that needs it then shows the sign-in form', async () => {
	const { page, request } = await open(browser);
	const user = await newUser(request);
	await signInWithForm(page, user);
	await page.waitForURL(/\/home$/);
	await page.click('text=Signout');
	await page.waitForURL(/\/Signout$/);
	await page.goto(`${base}/ChangePassword`);
	assert.ok(await page.isVisible('#formLogin'));
	assert.match(await page.textContent('#formLogin #errorLogin'), /Please sign in/);
	assert.strictEqual((await api(request, 'get', '/api/data?query=select Name from [User]')).ErrorCode, 'SessionExpired');
});

test('an expired session asks for the password again and the page goes on', async () => {
	const { context, page, request } = await open(browser);
	const user = await newUser(request);
	await signInWithForm(page, user);
	await page.waitForURL(/\/home$/);
	await page.goto(`${base}/ChangePassword`);
	const other = await context.newPage();
	await other.goto(`${base}/Signout`);
	await page.fill('#securityAnswer', user.answer);
	await page.fill('#oldPassword', user.password);
	await page.fill('#newPassword', 'Next-2');
	await page.fill('#confirmPassword', 'Next-2');
	await page.click('text=Save');
	await page.waitForSelector('#reloginLayer', { state: 'visible' });
	await page.fill('#formRelogin [name=password]', user.password);
	await page.click('#formRelogin .btnLogin');
	await page.waitForSelector('#reloginLayer', { state: 'hidden' });
	await page.click('text=Save');
	await page.waitForSelector('#errorMessage.message-info');
	assert.ok((await signIn(request, user, 'Next-2')).Success);
});

test('ChangePassword changes the password and question, and refuses a wrong current password or unequal new ones', async () => {
	const { page, request } = await open(browser);
	const user = await newUser(request);
	await signInWithForm(page, user);
	await page.waitForURL(/\/home$/);
	await page.goto(`${base}/ChangePassword`);
	// The stored answer is not sent to the page: the user gives it again.
	assert.strictEqual(await page.inputValue('#securityAnswer'), '');
	await page.fill('#securityAnswer', user.answer);
	await page.fill('#oldPassword', 'wrong');
	await page.fill('#newPassword', 'Changed-3');
	await page.fill('#confirmPassword', 'Changed-3');
	await page.click('text=Save');
	await page.waitForSelector('#errorMessage.message-error');
	assert.match(await page.textContent('#errorMessage'), /current password is not correct/);

	const unequal = await api(request, 'post', '/api/identity', { action: 'ChangePassword',
		Data: { OldPassword: user.password, NewPassword: 'a', ConfirmPassword: 'b', SecurityQuestion: user.question, SecurityAnswer: user.answer } });
	assert.match(unequal.ErrorMessage, /do not match/);
	assert.ok((await signIn(request, user)).Success);

	await page.selectOption('#securityQuestion', { label: 'What is the name of your first pet?' });
	await page.fill('#oldPassword', user.password);
	await page.click('text=Save');
	await page.waitForSelector('#errorMessage.message-info');
	assert.ok((await signIn(request, user, 'Changed-3')).Success);
	const question = await api(request, 'post', '/api/identity', { action: 'SecurityQuestion', Data: { UserName: user.username } });
	assert.strictEqual(question.Data.SecurityQuestion, 'What is the name of your first pet?');
});

test('ResetPassword asks the security question, refuses a wrong answer, and mails a link for the right one', async () => {
	const { page, request } = await open(browser);
	const user = await newUser(request);
	await page.goto(`${base}/ResetPassword`);
	await page.fill('input[ng-model=Username]', unique('nobody'));
	await page.click('input[value=Reset]');
	await page.waitForSelector('#errorMessage.message-error');
	assert.match(await page.textContent('#errorMessage'), /No user/);

	await page.fill('input[ng-model=Username]', user.username);
	await page.click('input[value=Reset]');
	await page.waitForSelector(`text=${user.question}`);
	await page.fill('input[ng-model=SecurityAnswer]', 'Mumbai');
	await page.click('input[value=Submit]');
	await page.waitForSelector('#errorMessage:has-text("not correct")');
	const before = mailLink(user.username);
	await page.fill('input[ng-model=SecurityAnswer]', user.answer);
	await page.click('input[value=Submit]');
	await page.waitForSelector('#errorMessage.message-info');
	const link = mailLink(user.username);
	assert.ok(link && link !== before);

	await page.goto(link);
	await page.selectOption('select[ng-model="data.SecurityQuestion"]', { index: 1 });
	await page.fill('input[ng-model="data.SecurityAnswer"]', 'Pune');
	await page.fill('input[ng-model="data.NewPassword"]', 'Reset-4');
	await page.fill('input[ng-model="data.ConfirmPassword"]', 'Reset-4');
	await page.click('text=Submit');
	await page.waitForURL(`${base}/`);
	assert.ok((await signIn(request, user, 'Reset-4')).Success);
});

test('ViewError, an unknown page and the placeholder pages render inside the layout', async () => {
	const { page } = await open(browser);
	await page.goto(`${base}/ViewError?code=Broken&message=Something%20failed`);
	assert.match(await page.textContent('#errorMessage'), /\[Broken\]\s+Something failed/);
	await page.goto(`${base}/NoSuchPage`);
	assert.match(await page.textContent('#errorMessage'), /PageNotFound/);
	for (const [name, heading] of [['ReportBuilder', 'Report Builder'], ['SAMLLogin', 'SAML Login'], ['SAMLConsume', 'SAML Consume']]) {
		await page.goto(`${base}/${name}`);
		assert.strictEqual(await page.textContent('.content h2'), heading);
		assert.ok(await page.isVisible('#menu'));
	}
});
