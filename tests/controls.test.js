// The enz.controls pages: TestControls, EmailTemplate and EventHandlerManager, driven as a user would.
const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { base, launch, open, api, newUser, signIn } = require('./helpers');

let browser, page, context, request;
before(async () => {
	browser = await launch();
	({ page, context, request } = await open(browser));
	page.on('dialog', dialog => { page.lastAlert = dialog.message(); dialog.accept(); });
	await signIn(request, await newUser(request));
	await page.goto(`${base}/InstallSchema`);
});
after(async () => { await browser.close(); });

const query = async sql => (await api(request, 'get', `/api/data?query=${encodeURIComponent(sql)}`)).Data;

test('TestControls shows the FieldDef record Name of FieldDef in its four fields', async () => {
	await page.goto(`${base}/TestControls`);
	await page.waitForSelector('[field=Length] input');
	assert.strictEqual(await page.inputValue('[field=Name] input'), 'Name');
	assert.strictEqual(await page.inputValue('[field=ObjectName] input'), 'FieldDef');
	assert.strictEqual(await page.textContent('[field=DisplayAs] label'), 'Display As');
	assert.strictEqual(await page.$eval('[field=DisplayAs] select', s => s.options[s.selectedIndex].text), 'Text');
	assert.strictEqual(await page.inputValue('[field=Length] input'), '');
});

test('EmailTemplate creates a template, edits it, and Cancel restores the saved values', async () => {
	const name = `Welcome template ${Date.now()}`;
	await page.goto(`${base}/EmailTemplate`);
	await page.waitForSelector('[field=ObjectName] option:has-text("User")', { state: 'attached' });
	await page.fill('[field=Name] input', name);
	await page.selectOption('[field=Type] select', { label: 'HTML' });
	await page.fill('[field=Subject] input', 'Welcome');
	await page.selectOption('[field=ObjectName] select', { label: 'User' });
	await page.fill('[field=From] input', 'team@test.example');
	await page.fill('[field=HTMLBody] textarea', '<p>Hello</p>');
	await page.click('enz-actionbar >> nth=0 >> text=Save');
	await page.waitForFunction(() => angular.element('[ng-controller=EmailTemplateController]').scope().record.Id);
	await page.fill('[field=Subject] input', 'Welcome aboard');
	await page.click('enz-actionbar >> nth=0 >> text=Save');
	await page.waitForFunction(() => angular.element('[ng-controller=EmailTemplateController]').scope().formRecord.$pristine);
	await page.fill('[field=Subject] input', 'Not saved');
	await page.click('enz-actionbar >> nth=0 >> text=Cancel');
	assert.strictEqual(await page.inputValue('[field=Subject] input'), 'Welcome aboard');

	await page.reload();
	const rows = await query(`select * from [EmailTemplate] where Name = '${name}'`);
	assert.strictEqual(rows.length, 1);
	assert.deepStrictEqual([rows[0].Type, rows[0].Subject, rows[0].ObjectName.Name, rows[0].From, rows[0].HTMLBody],
		['HTML', 'Welcome aboard', 'User', 'team@test.example', '<p>Hello</p>']);
});

test('a save that fails shows its error and stores nothing', async () => {
	await page.goto(`${base}/EmailTemplate`);
	await page.waitForSelector('[field=Name] input');
	await page.fill('[field=Name] input', 'Never stored');
	const other = await context.newPage();
	await other.goto(`${base}/Signout`);
	await page.click('enz-actionbar >> nth=0 >> text=Save');
	await page.waitForSelector('#reloginLayer', { state: 'visible' });
	assert.match(page.lastAlert, /session has expired/);
	await signIn(request, (await newUser(request)));
	assert.deepStrictEqual(await query("select Id from [EmailTemplate] where Name = 'Never stored'"), []);
});

test('EventHandlerManager creates a handler with an action, its field update, record to create and mail, and deletes one', async () => {
	const name = `Welcome ${Date.now()}`;
	await page.goto(`${base}/EventHandlerManager`);
	await page.waitForSelector('[field=ObjectName][ng-model=record] option:has-text("User")', { state: 'attached' });
	await page.fill('[field=Name][ng-model=record] input >> nth=0', name);
	await page.fill('[field=Label] input', 'Welcome mail');
	await page.check('[field=IsActive] input');
	await page.selectOption('[field=ObjectName][ng-model=record] select', { label: 'User' });
	await page.selectOption('[field=Action] select', { label: 'Insert' });
	await page.fill('[field=Condition] textarea', '[Email] != null');
	await page.click('enz-actionbar >> nth=0 >> text=Save');
	await page.click('text=New Action');
	await page.fill('#EventHandlerActionDialog [field=Name] input', 'Right away');
	await page.click('#EventHandlerActionDialog >> text=Save');
	await page.waitForSelector('legend:has-text("Right away")');

	await page.click('text=New Field Update');
	await page.selectOption('#dialogUpdateField select >> nth=0', { label: 'FirstName' });
	await page.selectOption('#dialogUpdateField select >> nth=1', { label: 'LastName' });
	await page.fill('#txtFieldUpdateValue', 'Dear');
	await page.click('#dialogUpdateField .pure-button:text-is("Add")');
	assert.strictEqual((await page.textContent('#dialogUpdateField tbody td >> nth=1')).trim(), 'Dear LastName');
	await page.click('#dialogUpdateField button:text-is("save")');
	await page.waitForSelector('td:has-text("Field Update")');

	await page.click('text=New Create Record');
	await page.waitForSelector('#dialogCreateRecord [field=ObjectName] option:has-text("Organization")', { state: 'attached' });
	await page.selectOption('#dialogCreateRecord [field=ObjectName] select', { label: 'Organization' });
	await page.waitForSelector('#dialogCreateRecord select >> nth=1 >> option:has-text("City")', { state: 'attached' });
	await page.selectOption('#dialogCreateRecord select >> nth=1', { label: 'City' });
	await page.selectOption('#dialogCreateRecord select >> nth=2', { label: 'Email' });
	await page.fill('#txtAreaCreateRecord', 'Branch of');
	await page.click('#dialogCreateRecord .pure-button:text-is("Add")');
	await page.click('#dialogCreateRecord button:text-is("save")');
	await page.waitForSelector('td:has-text("Create Record")');
	// After an edit, New Create Record makes another record, with the fields of its own object only.
	await page.click('tr:has-text("Create Record") >> text=Edit');
	await page.click('#dialogCreateRecord button:text-is("Cancel")');
	await page.click('text=New Create Record');
	await page.selectOption('#dialogCreateRecord [field=ObjectName] select', { label: 'User' });
	await page.waitForSelector('#dialogCreateRecord select >> nth=1 >> option:has-text("FirstName")', { state: 'attached' });
	assert.strictEqual(await page.locator('#dialogCreateRecord select >> nth=1 >> option:has-text("City")').count(), 0);
	await page.selectOption('#dialogCreateRecord select >> nth=1', { label: 'FirstName' });
	await page.selectOption('#dialogCreateRecord select >> nth=2', { label: 'Name' });
	await page.click('#dialogCreateRecord .pure-button:text-is("Add")');
	await page.click('#dialogCreateRecord button:text-is("save")');
	await page.waitForSelector('td:has-text("Create Record") >> nth=1');

	await page.click('text=New Email');
	await page.fill('#dialogSendEmail [send-email] >> nth=1 >> input', 'boss@test.example');
	await page.click('#dialogSendEmail [send-email] >> nth=1 >> button:text-is("Add")');
	await page.click('#dialogSendEmail button:text-is("save")');
	await page.waitForSelector('td:has-text("Send Email")');

	await page.click('tr:has-text("Field Update") >> text=Del');
	await page.waitForSelector('td:has-text("Field Update")', { state: 'detached' });

	const [handler] = await query(`select * from [EventHandler] where Name = '${name}'`);
	assert.deepStrictEqual([handler.Label, handler.IsActive, handler.ObjectName.Name, handler.Action], ['Welcome mail', true, 'User', 'Insert']);
	await page.goto(`${base}/EventHandlerManager?Id=${handler.Id}`);
	await page.waitForSelector('td:has-text("Send Email")');
	assert.strictEqual(await page.inputValue('[field=Label] input'), 'Welcome mail');
	// The users to mail come with their names and addresses, not with their other fields.
	assert.ok(!(await (await request.get(`${base}/EventHandlerManager`)).text()).includes('SecurityAnswer'));
	await page.waitForSelector('td:has-text("Create Record")');
	const [action] = await query(`select Id from [EventHandlerScheduler] where EventHandler = '${handler.Id}'`);
	assert.deepStrictEqual(await query(`select Id from [EventHandlerUpdateField] where EventHandlerScheduler = '${action.Id}'`), []);
	const [mail] = await query(`select * from [EventHandlerSendEmail] where EventHandlerScheduler = '${action.Id}'`);
	assert.deepStrictEqual(JSON.parse(mail.To), [{ EmailType: 'Email', Email: 'boss@test.example' }]);
	const created = await query(`select * from [EventHandlerCreateRecord] where EventHandlerScheduler = '${action.Id}'`);
	assert.deepStrictEqual(created.map(record => [record.ObjectName.Name, JSON.parse(record.Fields)]).sort(),
		[['Organization', { City: 'Branch of Email ' }], ['User', { FirstName: ' Name ' }]]);
});
