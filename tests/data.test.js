// The data jobs: InstallSchema, ApiTester, MatrixReport and ScheduleReport through their pages, and the rules of
// Query and the data API that they rest on.
const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { base, launch, open, api, newUser, signIn } = require('./helpers');

let browser, page, request;
before(async () => {
	browser = await launch();
	({ page, request } = await open(browser));
	await signIn(request, await newUser(request));
});
after(async () => { await browser.close(); });

const query = sql => api(request, 'get', `/api/data?query=${encodeURIComponent(sql)}`);
const save = record => api(request, 'post', '/api/data', { action: 'Save', Data: record });

test('InstallSchema upgrades the database and installs the model, twice without change', async () => {
	await page.goto(`${base}/InstallSchema`);
	assert.match(await page.textContent('.content'), /Database upgraded successfully\.\s+Installed successfully\./);
	const fields = (await query('select Id from [FieldDef]')).Data.length;
	await page.goto(`${base}/InstallSchema`);
	assert.match(await page.textContent('.content'), /Installed successfully\./);
	assert.strictEqual((await query('select Id from [FieldDef]')).Data.length, fields);
	assert.ok((await query("select Name from [ObjectDef] where Name = 'ImportLog'")).Data.length);
});

test('ApiTester sends its default GET and a POST to api/data and shows the answer\'s headers', async () => {
	await page.goto(`${base}/ApiTester`);
	const [answer] = await Promise.all([page.waitForResponse(/api\/data/), page.click('text=Test')]);
	assert.strictEqual(answer.status(), 200);
	assert.ok((await answer.json()).Data.some(row => row.Username));
	await page.waitForSelector('text=content-type:application/json');
	await page.click('text=Request');
	await page.selectOption('select[ng-model=method]', 'POST');
	const [posted] = await Promise.all([page.waitForResponse(r => r.request().method() === 'POST'), page.click('text=Test')]);
	assert.strictEqual((await posted.json()).ErrorCode, 'UnknownAction');
});

test('MatrixReport counts the FieldDef records of each row and column, with a subtotal for each column group', async () => {
	await page.goto(`${base}/MatrixReport`);
	const cells = async label => page.$$eval('table tr', (rows, label) => rows.map(r => [...r.children].map(c => c.textContent.trim()))
		.find(r => r.includes(label) && r.includes('Record CountSum(Length)')), label);
	const boolean = await cells('Boolean'), dateTime = await cells('DateTime');
	// The first column is DisplayAs Checkbox: one IsDeleted field, of the Boolean system type only.
	assert.strictEqual(boolean[boolean.indexOf('Record CountSum(Length)') + 1], '1');
	assert.strictEqual(dateTime[dateTime.indexOf('Record CountSum(Length)') + 1], '00');

	// The table as a grid of cell texts, each cell in every column and row that it spans.
	const grid = await page.$$eval('table tr', rows => {
		const grid = rows.map(() => []);
		rows.forEach((row, r) => [...row.children].forEach(cell => {
			let c = 0;
			while (grid[r][c] !== undefined) c++;
			for (let i = 0; i < cell.rowSpan && grid[r + i]; i++)
				for (let j = 0; j < cell.colSpan; j++) grid[r + i][c + j] = cell.innerText.trim().replace(/\n/g, ' ');
		}));
		return grid;
	});
	const last = grid[2].length - 1, booleans = grid.find(row => row[1] === 'Boolean');
	assert.deepStrictEqual(grid.slice(4).map(row => row.length), grid.slice(4).map(() => last + 1));
	assert.deepStrictEqual([grid[0][last], grid[1][last], booleans[last]], ['Text', 'SubTotal', 'Subtotal0 0']);
	// The Checkbox group's subtotal counts every Checkbox field of the Boolean type.
	const checkbox = grid[0].lastIndexOf('Checkbox');
	const count = (await query("select Id from [FieldDef] where DisplayAs = 'Checkbox' and SystemType = 'Boolean' and CreatedBy is null")).Data.length;
	assert.ok(count > 1);
	assert.deepStrictEqual([grid[1][checkbox], booleans[checkbox]], ['SubTotal', `Subtotal${count} 0`]);
});

test('ScheduleReport shows the report\'s name, and a deleted report is left out of queries but found by Id', async () => {
	const report = (await save({ ObjType: 'Report', Name: 'Monthly <sales>' })).Data;
	await page.goto(`${base}/ScheduleReport?Id=${report.Id}`);
	assert.strictEqual(await page.textContent('.content h2'), 'Monthly <sales>');
	const deleted = await api(request, 'post', '/api/data', { action: 'Delete', Data: report });
	assert.strictEqual(deleted.Data.IsDeleted, true);
	assert.deepStrictEqual((await query(`select Id from [Report] where Id = '${report.Id}'`)).Data, []);
	await page.goto(`${base}/ScheduleReport?Id=${report.Id}`);
	assert.strictEqual(await page.textContent('.content h2'), 'Monthly <sales>');
	await page.goto(`${base}/ScheduleReport?Id=aaar0000`);
	assert.strictEqual(await page.$('.content h2'), null);
});

test('Save creates without an Id and updates with one; an array saves each; lookups come as Id or {Id, Name}', async () => {
	const handler = await save({ ObjType: 'EventHandler', Name: 'On insert', IsActive: true });
	assert.ok(handler.IsCreated && handler.Data.Id && handler.Data.IsActive === true);
	const updated = await save({ ...handler.Data, Label: 'Changed', IsActive: false });
	assert.ok(!updated.IsCreated);
	assert.strictEqual(updated.Data.Label, 'Changed');
	assert.strictEqual(updated.Data.CreatedOn, handler.Data.CreatedOn);

	const actions = await save([
		{ ObjType: 'EventHandlerScheduler', Name: 'By object', EventHandler: handler.Data },
		{ ObjType: 'EventHandlerScheduler', Name: 'By Id', EventHandler: handler.Data.Id }]);
	assert.ok(actions.IsCreated && actions.Data.length === 2);
	const rows = (await query(`SELECT * FROM [EventHandlerScheduler] where EventHandler = '${handler.Data.Id}' order by Name`)).Data;
	assert.deepStrictEqual(rows.map(r => [r.ObjType, r.Name, r.EventHandler]),
		[['EventHandlerScheduler', 'By Id', { Id: handler.Data.Id, Name: 'On insert' }], ['EventHandlerScheduler', 'By object', { Id: handler.Data.Id, Name: 'On insert' }]]);
});

test('the data API answers errors: bad SQL, an unknown object or Id, text for a number', async () => {
	const bad = await query('select nothing from nowhere');
	assert.strictEqual(bad.Success, false);
	assert.ok(bad.ErrorMessage && bad.DebugMessage);
	assert.match((await save({ ObjType: 'NoSuchObject', Name: 'x' })).ErrorMessage, /Unknown object/);
	assert.strictEqual((await api(request, 'post', '/api/data', { action: 'Delete', Data: { Id: 'aaar0000' } })).ErrorCode, 'NotFound');
	assert.match((await save({ ObjType: 'FieldDef', Name: 'x', Length: 'long' })).ErrorMessage, /not a number/);
	assert.strictEqual((await save({ ObjType: 'Report', Id: 'aaar0000', Name: 'x' })).Success, false);
});
