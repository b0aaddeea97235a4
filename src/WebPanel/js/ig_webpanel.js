// The client side of WebPanel. The server renders the content shown and the expanded image
// whatever the state; the panel object made here shows the state and switches it.

// Reads props by position, as createControlPropArray writes them.
function ig_CreateWebPanel(id, props)
{
	var panel = {
		uniqueId: props[0],
		expanded: props[2],
		enabled: props[3],
		fade: props[4] == 1,
		events: props[5],
		headerClasses: props[7],
		header: document.getElementById(id + "_header"),
		content: document.getElementById(id + "_content"),
		image: document.getElementById(id + "_header_img"),
		hover: false
	};
	panel.header.onclick = function ()
	{
		ig_webPanelToggle(panel);
	};
	panel.header.onmouseenter = panel.header.onmouseleave = function (e)
	{
		panel.hover = e.type == "mouseenter";
		ig_webPanelShowHeader(panel);
	};
	if (!panel.expanded)
		ig_webPanelShow(panel, false);
	return panel;
}

// Each event is [handler name, post back]; a posted ExpandedStateChanging stands in for the
// client change.
function ig_webPanelToggle(panel)
{
	var expanded = !panel.expanded, changing = panel.events[0], changed = panel.events[1];
	if (!panel.enabled || ig_fireEvent(changing[0], [panel, expanded]))
		return;
	if (changing[1])
		return __doPostBack(panel.uniqueId, String(expanded));
	panel.expanded = expanded;
	ig_webPanelShow(panel, panel.fade);
	ig_fireEvent(changed[0], [panel, expanded]);
	if (changed[1])
		__doPostBack(panel.uniqueId, String(expanded));
}

function ig_webPanelShowHeader(panel)
{
	var classes = panel.headerClasses;
	panel.header.className = classes[panel.expanded ? 0 : 1] + (panel.hover && classes[2] ? " " + classes[2] : "");
}

function ig_webPanelShow(panel, fade)
{
	var content = panel.content, expanded = panel.expanded, step = 0;
	panel.image.src = panel.image.getAttribute(expanded ? "expandedUrl" : "collapsedUrl");
	ig_webPanelShowHeader(panel);
	content.style.display = expanded || fade ? "" : "none";
	if (fade)
	{
		clearInterval(panel.fading);
		content.style.opacity = expanded ? 0 : 1;
		panel.fading = setInterval(function ()
		{
			content.style.opacity = expanded ? ++step / 10 : 1 - ++step / 10;
			if (step < 10)
				return;
			clearInterval(panel.fading);
			content.style.opacity = "";
			content.style.display = expanded ? "" : "none";
		}, 25);
	}
}
