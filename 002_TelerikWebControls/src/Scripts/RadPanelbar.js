// The panelbar in the browser: expands and collapses items with the configured animation and
// expand mode, keeps the positions of the expanded items in the hidden field that goes back with
// each postback, and posts back a click on an item that has no NavigateUrl.
function RadPanelbar(clientId, uniqueId, settings)
{
	this.Element = document.getElementById(clientId);
	this.State = document.getElementById(clientId + "_state");
	this.UniqueId = uniqueId;
	this.Settings = settings;
	this.Items = [];
	var links = this.Element.querySelectorAll("a.rpLink");
	for (var i = 0; i < links.length; i++)
	{
		var item = links[i].parentNode;
		item.Index = i;
		this.Items.push(item);
		links[i].onclick = this.Click.bind(this, item);
	}
	if (settings.ExpandMode == "FullExpandedItem")
	{
		this.Fill();
	}
}

RadPanelbar.prototype.Slide = function (item)
{
	var slide = item.lastChild;
	return slide.className == "rpSlide" ? slide : null;
};

RadPanelbar.prototype.IsExpanded = function (item)
{
	return /\brpExpanded\b/.test(item.className);
};

// In FullExpandedItem mode one root item stays open and its content takes the height that the
// root headers leave.
RadPanelbar.prototype.IsFull = function (item)
{
	return this.Settings.ExpandMode == "FullExpandedItem" && item.parentNode.className == "rpRoot";
};

RadPanelbar.prototype.FullHeight = function (item)
{
	var height = this.Element.clientHeight;
	var roots = item.parentNode.children;
	for (var i = 0; i < roots.length; i++)
	{
		height -= roots[i].firstChild.offsetHeight;
	}
	return Math.max(0, height);
};

RadPanelbar.prototype.Fill = function ()
{
	var open = null;
	for (var i = 0; i < this.Items.length; i++)
	{
		var item = this.Items[i];
		if (this.IsFull(item) && this.Slide(item) && (open == null || (this.IsExpanded(item) && !this.IsExpanded(open))))
		{
			open = item;
		}
	}
	if (open)
	{
		this.Collapse(open, { Type: "None" });
		this.Animate(open, true, { Type: "None" });
	}
};

RadPanelbar.prototype.Click = function (item)
{
	if (item.firstChild.getAttribute("href") != "#")
	{
		return true;
	}
	var postBack = function () { __doPostBack(this.UniqueId, String(item.Index)); }.bind(this);
	var expand = !this.IsExpanded(item);
	if (this.IsFull(item) && !expand)
	{
		postBack();
		return false;
	}
	// ExpandMode is written only when it is not the default, MultipleExpandedItems.
	if (expand && this.Settings.ExpandMode)
	{
		this.Collapse(item, this.Settings.CollapseAnimation);
	}
	this.Animate(item, expand, expand ? this.Settings.ExpandAnimation : this.Settings.CollapseAnimation, postBack);
	return false;
};

// Collapses the expanded siblings of the item. An item without content is marked expanded or
// collapsed all the same, so that content added to it on the server shows.
RadPanelbar.prototype.Collapse = function (item, animation)
{
	var siblings = item.parentNode.children;
	for (var i = 0; i < siblings.length; i++)
	{
		if (siblings[i] != item && this.IsExpanded(siblings[i]))
		{
			this.Animate(siblings[i], false, animation);
		}
	}
};

RadPanelbar.prototype.Animate = function (item, expand, animation, done)
{
	done = done || function () {};
	item.className = item.className.replace(/ ?\brpExpanded\b/, "") + (expand ? " rpExpanded" : "");
	this.Save();
	var slide = this.Slide(item);
	if (!slide)
	{
		done();
		return;
	}
	var full = this.IsFull(item);
	var ease = RadPanelbar.Easing(animation.Type || "None");
	var duration = animation.Duration || 0;
	slide.style.display = "block";
	slide.style.overflow = "hidden";
	var from = expand ? 0 : slide.offsetHeight;
	var to = expand ? (full ? this.FullHeight(item) : slide.scrollHeight) : 0;
	var start = new Date().getTime();
	var step = function ()
	{
		var t = ease && duration > 0 ? Math.min(1, (new Date().getTime() - start) / duration) : 1;
		slide.style.height = Math.max(0, from + (to - from) * (ease ? ease(t) : 1)) + "px";
		if (t < 1)
		{
			setTimeout(step, 15);
			return;
		}
		slide.style.display = expand ? "block" : "none";
		slide.style.height = expand && full ? to + "px" : "";
		slide.style.overflow = expand && full ? "auto" : "";
		done();
	};
	step();
};

RadPanelbar.prototype.Save = function ()
{
	var expanded = [];
	for (var i = 0; i < this.Items.length; i++)
	{
		if (this.IsExpanded(this.Items[i]))
		{
			expanded.push(i);
		}
	}
	this.State.value = "[" + expanded.join(",") + "]";
};

// The easing of a PanelbarAnimationType name, from 0 to 1 over t from 0 to 1: In is the base
// curve, Out its mirror, InOut the base curve over the first half and its mirror over the second.
// None gives null: the item is shown or hidden at once.
RadPanelbar.Easing = function (type)
{
	var match = /^(InOut|In|Out)(\w+)$/.exec(type);
	if (!match)
	{
		return type == "Linear" ? function (t) { return t; } : null;
	}
	var ease = RadPanelbar.EaseIn[match[2]];
	if (match[1] == "In")
	{
		return ease;
	}
	if (match[1] == "Out")
	{
		return function (t) { return 1 - ease(1 - t); };
	}
	return function (t) { return t < 0.5 ? ease(2 * t) / 2 : 1 - ease(2 - 2 * t) / 2; };
};

RadPanelbar.EaseIn =
{
	Quad: function (t) { return t * t; },
	Cubic: function (t) { return t * t * t; },
	Quart: function (t) { return t * t * t * t; },
	Quint: function (t) { return t * t * t * t * t; },
	Sine: function (t) { return 1 - Math.cos(t * Math.PI / 2); },
	Expo: function (t) { return t == 0 ? 0 : Math.pow(2, 10 * (t - 1)); },
	Back: function (t) { return t * t * (2.70158 * t - 1.70158); },
	// InBounce bounces three times at the end, OutBounce at the start, as their comments say.
	Bounce: function (t)
	{
		var bounces = [[1 / 2.75, 0, 0], [2 / 2.75, 1.5 / 2.75, 0.75], [2.5 / 2.75, 2.25 / 2.75, 0.9375], [1, 2.625 / 2.75, 0.984375]];
		for (var i = 0; t > bounces[i][0]; i++);
		t -= bounces[i][1];
		return 7.5625 * t * t + bounces[i][2];
	},
	Elastic: function (t) { return t == 0 || t == 1 ? t : -Math.pow(2, 10 * (t - 1)) * Math.sin((t - 1.075) * 2 * Math.PI / 0.3); }
};
