<%@ Control Language="C#" %>
<ul class="template2">
	<li>The panelbar takes user controls as item content.</li>
	<li>Each item can hold any number of them.</li>
</ul>
