// The Import page: a CSV imported through a saved field mapping, the import log, and the rows that fail.
const { test, before, after } = require('node:test');
const assert = require('node:assert');
const fs = require('node:fs');
const path = require('node:path');
const { base, launch, open, api, newUser, signIn } = require('./helpers');

let browser, page, request;
before(async () => {
	browser = await launch();
	({ page, request } = await open(browser));
	page.on('dialog', dialog => dialog.accept());
	await signIn(request, await newUser(request));
	await page.goto(`${base}/InstallSchema`);
});
after(async () => { await browser.close(); });

const query = async sql => (await api(request, 'get', `/api/data?query=${encodeURIComponent(sql)}`)).Data;

async function finished(logId) {
	for (let i = 0; i < 100; i++) {
		const [log] = await query(`select * from [ImportLog] where Id = '${logId}'`);
		if (log.CompletedOn)
			return log;
		await new Promise(resolve => setTimeout(resolve, 200));
	}
	throw new Error('The import did not finish');
}

test('a CSV is imported through a saved mapping, and the log lists the import', async () => {
	const stamp = Date.now();
	const file = { name: 'orgs.csv', mimeType: 'text/csv',
		buffer: Buffer.from(`Name,Email,"Town, or city"\r\nAcme ${stamp},one@test.example,Pune\r\n"Büro ""${stamp}""",two@test.example,"Mum\nbai"\r\n`) };
	await page.goto(`${base}/Import`);
	await page.setInputFiles('#inputFile', file);
	await page.waitForSelector('#dragFields .dragField');
	assert.deepStrictEqual(await page.$$eval('#dragFields .dragField', fields => fields.map(f => f.textContent)), ['Name', 'Email', 'Town, or city']);
	await page.selectOption('#object', { label: 'Organization' });
	await page.waitForSelector('#row__City');
	await page.click('text=Auto Map');
	await page.dragAndDrop('#dragFields .dragField:has-text("Town")', '#row__City .dropHolder');
	await page.click('text=Save Mapping As');
	await page.fill('#mappingName', `Orgs ${stamp}`);
	await page.click('#panelSaveMappingAs button');
	await page.waitForFunction(() => $('#importTool').scope().import.selectedFieldMapping);

	await page.reload();
	await page.setInputFiles('#inputFile', file);
	await page.selectOption('#object', { label: 'Organization' });
	await page.waitForSelector(`#fieldMapping option:has-text("Orgs ${stamp}")`, { state: 'attached' });
	await page.selectOption('#fieldMapping', { label: `Orgs ${stamp}` });
	assert.strictEqual(await page.getAttribute('#row__City [fieldname]', 'fieldname'), 'Town, or city');
	assert.strictEqual(await page.getAttribute('#row__Email [fieldname]', 'fieldname'), 'Email');
	const queuedAlert = page.waitForEvent('dialog');
	await page.click('button:text-is("Import")');
	assert.strictEqual((await queuedAlert).message(), 'Import queued successfully');

	const [queued] = await query("select Id from [ImportLog] where Object = 'Organization' order by CreatedOn desc");
	assert.strictEqual((await finished(queued.Id)).Status, 'Completed');
	const orgs = await query(`select Name, Email, City from [Organization] where Name like '%${stamp}%' order by Email`);
	assert.deepStrictEqual(orgs.map(o => [o.Name, o.Email, o.City]),
		[[`Acme ${stamp}`, 'one@test.example', 'Pune'], [`Büro "${stamp}"`, 'two@test.example', 'Mum\nbai']]);
	await page.reload();
	await page.click('#tabButtonImportLog');
	await page.waitForSelector('.ngRow:has-text("Completed")');

	await page.click('text=Import Tool');
	await page.setInputFiles('#inputFile', file);
	await page.selectOption('#object', { label: 'Organization' });
	await page.waitForSelector(`#fieldMapping option:has-text("Orgs ${stamp}")`, { state: 'attached' });
	await page.selectOption('#fieldMapping', { label: `Orgs ${stamp}` });
	await page.click('text=Delete Mapping');
	await page.waitForSelector(`#fieldMapping option:has-text("Orgs ${stamp}")`, { state: 'detached' });
	assert.deepStrictEqual(await query(`select Id from [ImportFieldSettings] where Name = 'Orgs ${stamp}'`), []);
});

test('a row that fails shows in the output file and the log; ParseHeader reads quoted names', async () => {
	const object = `ImportTest${Date.now()}`;
	const header = await api(request, 'post', '/api/import', { action: 'ParseHeader', data: { csvData: '"Field, name","Say ""hi""",Length\r\nx,y,1' } });
	assert.deepStrictEqual(header.Data, ['Field, name', 'Say "hi"', 'Length']);

	const mapping = (await api(request, 'post', '/api/data', { action: 'Save',
		Data: { ObjType: 'ImportFieldSettings', Name: `Fields ${Date.now()}`, Object: 'FieldDef', Mappings: JSON.stringify({ Name: 'Field', ObjectName: 'Object', Length: 'Length' }) } })).Data;
	const response = await request.post(`${base}/api/import`, {
		headers: { 'Content-Type': 'application/octet-stream', action: 'Save', mappingId: mapping.Id, objectName: 'FieldDef' },
		data: `Field,Object,Length\r\nWidth,${object},10\r\nHeight,${object},tall\r\n` });
	const queued = await response.json();
	assert.ok(queued.Success);
	const log = await finished(queued.Data.Id);
	assert.deepStrictEqual([log.Status, log.ErrorMessage], ['Completed with errors', '1 of 2 rows failed.']);
	const output = fs.readFileSync(path.join(process.env.WEB_ROOT, log.OutputFile), 'utf8').trim().split('\r\n');
	assert.match(output[1], new RegExp(`^"Width","${object}","10","Created","aaac\\w+",""$`));
	assert.match(output[2], new RegExp(`^"Height","${object}","tall","Failed","",".*'tall' is not a number\\."$`));
	assert.deepStrictEqual((await query(`select Name, Length from [FieldDef] where ObjectName = '${object}'`)).map(f => [f.Name, f.Length]), [['Width', 10]]);
});
