// Runs ig_webpanel.js with ig_shared.js against the smallest fake of the page they touch.
const test = require("node:test");
const assert = require("node:assert");
const fs = require("fs");
const vm = require("vm");

function load(expanded, changingPostBack, answer)
{
	const element = (attributes) => ({ style: {}, getAttribute: (name) => attributes[name] });
	const page = { p_header: element({}), p_content: element({}), p_header_img: element({ expandedUrl: "up.gif", collapsedUrl: "down.gif" }) };
	const calls = [];
	const context = vm.createContext({
		document: { getElementById: (id) => page[id] },
		__doPostBack: (target, argument) => calls.push(["postBack", target, argument]),
		onChanging: (panel, state) => calls.push(["changing", state]) && answer,
		onChanged: (panel, state) => calls.push(["changed", state])
	});
	context.window = context;
	for (const file of ["Shared/js/ig_shared.js", "WebPanel/js/ig_webpanel.js"])
		vm.runInContext(fs.readFileSync(__dirname + "/../src/" + file, "utf8"), context);
	context.ig_CreateWebPanel("p", ["ctl$p", "p", expanded, true, 0, [["onChanging", changingPostBack], ["onChanged", false]], "", ["open", "open closed", "hover"]]);
	return { page, calls };
}

test("a collapsed panel starts hidden, and a header click expands it between the two handlers", () => {
	const { page, calls } = load(false, false);
	assert.equal(page.p_content.style.display, "none");
	assert.equal(page.p_header_img.src, "down.gif");
	page.p_header.onmouseenter({ type: "mouseenter" });
	assert.equal(page.p_header.className, "open closed hover");
	page.p_header.onclick();
	assert.deepEqual([page.p_content.style.display, page.p_header_img.src, page.p_header.className], ["", "up.gif", "open hover"]);
	assert.deepEqual(calls, [["changing", true], ["changed", true]]);
});

test("a false answer from the changing handler cancels the change", () => {
	const { page, calls } = load(true, false, false);
	page.p_header.onclick();
	assert.equal(page.p_content.style.display, undefined);
	assert.deepEqual(calls, [["changing", false]]);
});

test("a changing event set to post back posts the new state in place of the client change", () => {
	const { page, calls } = load(true, true);
	page.p_header.onclick();
	assert.equal(page.p_content.style.display, undefined);
	assert.deepEqual(calls, [["changing", false], ["postBack", "ctl$p", "false"]]);
});
