// EditLayout with the enz.layout editor, and RecordWithName laying a record out by its object's Layout.
const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { base, launch, open, api, newUser, signIn } = require('./helpers');

let browser, page, request;
before(async () => {
	browser = await launch();
	({ page, request } = await open(browser));
	await signIn(request, await newUser(request));
	await page.goto(`${base}/InstallSchema`);
});
after(async () => { await browser.close(); });

const save = async record => (await api(request, 'post', '/api/data', { action: 'Save', Data: record })).Data;

test('EditLayout lays out an object\'s fields in sections, saves, and shows them again after a reload', async () => {
	const name = `Org layout ${Date.now()}`;
	await page.goto(`${base}/EditLayout`);
	await page.click('#metadatatab');
	await page.waitForSelector('#metadata [field=Object] option:has-text("Organization")', { state: 'attached' });
	await page.fill('#metadata [field=Name] input', name);
	await page.selectOption('#metadata [field=Object] select', { label: 'Organization' });
	await page.selectOption('#metadata [field=Device] select', { label: 'Desktop' });
	await page.selectOption('[enz-conditioneditor] select', { label: 'City' });
	await page.click('[enz-conditioneditor] button');
	await page.type('.conditions', ' = "Pune"');
	await page.click('#editortab');
	await page.click('text=Add Section');
	await page.fill('.section [enz-label] input', 'Contact');
	await page.click('.fields .field:has-text("Email")');
	await page.click('.fields .field:has-text("Phone")');
	await page.fill('.fields input[type=search]', 'post');
	await page.click('.fields .field:has-text("Postal Code")');
	await page.click('.section .pure-u-input:has-text("Phone") button');
	await page.click('#btnSave');
	await page.waitForFunction(() => angular.element('.tabs').scope().record.Id);
	const id = await page.evaluate(() => angular.element('.tabs').scope().record.Id);

	await page.goto(`${base}/EditLayout/${id}`);
	await page.waitForSelector('.section label:text-is("Postal Code")');
	assert.strictEqual(await page.inputValue('.section [enz-label] input'), 'Contact');
	assert.deepStrictEqual(await page.$$eval('.section label', labels => labels.map(l => l.textContent)), ['Email', 'Postal Code']);
	await page.click('#metadatatab');
	assert.strictEqual(await page.inputValue('#metadata [field=Name] input'), name);
	assert.strictEqual(await page.inputValue('.conditions'), '[City] = "Pune"');
	await page.goto(`${base}/EditLayout?Id=aaai0000`);
	assert.match(await page.textContent('#errorMessage'), /NotFound/);
});

test('RecordWithName shows a record through its object\'s Layout, or all its fields without one, or says it is unknown', async () => {
	const org = await save({ ObjType: 'Organization', Name: `Acme ${Date.now()}`, Email: 'acme@test.example', City: 'Pune', Phone1: '123' });
	const [objectDef] = (await api(request, 'get', `/api/data?query=${encodeURIComponent("select Id from [ObjectDef] where Name = 'Organization'")}`)).Data;
	await save({ ObjType: 'Layout', Name: `Org view ${Date.now()}`, Object: objectDef.Id, Sections: [{ Label: 'Where', Fields: [{ Name: 'City' }, { Name: 'Email' }] }] });
	await page.goto(`${base}/RecordWithName/Organization/${encodeURIComponent(org.Name)}`);
	assert.strictEqual(await page.textContent('#RecordWithName legend'), 'Where');
	assert.deepStrictEqual(await page.$$eval('#RecordWithName .field', fields => fields.map(f => f.textContent)), ['CityPune', 'Emailacme@test.example']);

	const report = await save({ ObjType: 'Report', Name: `Weekly ${Date.now()}` });
	await page.goto(`${base}/RecordWithName?ObjectName=Report&RecordName=${encodeURIComponent(report.Name)}`);
	assert.deepStrictEqual(await page.$$eval('#RecordWithName .field label', labels => labels.map(l => l.textContent)), ['Name']);
	await page.goto(`${base}/RecordWithName/Report/Nothing`);
	assert.match(await page.textContent('#RecordWithName.message-error'), /No Report record named Nothing/);
});
