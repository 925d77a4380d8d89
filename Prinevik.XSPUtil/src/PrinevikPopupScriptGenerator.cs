/*
 * Builds the JavaScript for an in-page pop-in and a standalone HTML pop-up page from a
 * PrinevikDBPopup, and writes each to a UTF-8 file. writePopInScriptFile gets a script template
 * from getPopInTemplate, which appends the getCookieCheckScript output, and then replaces every
 * {*...*} placeholder with values from the popup. The generated script depends on browser flags
 * that DHTMLAPI_init sets as globals, so each init function calls it before resolving elements.
 * The last statement of the script uses a timer to start either the direct or the sliding entry.
 * getPopupStopCookieScript writes the same cookie name that the cookie check looks for, and
 * writePopupHtmlFile builds a separate full page with the site's meta data around the popup body.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using Skybound.VisualStyles;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// Static helpers that build the pop-up script and the pop-up HTML page from an PrinevikDBPopup
	/// and write them to disk.
	/// </summary>
	public abstract class PrinevikPopupScriptGenerator
	{
		/// <summary>
		/// Returns a snippet that sets cookie "popin" + KeyTable to expire one year ahead. The
		/// generated _CookieCheck functions that test document.cookie for that name then return
		/// false, which stops the pop-in from showing.
		/// </summary>
		public static string getPopupStopCookieScript(PrinevikDBPopup popup)
		{
			string str = "var d = new Date();" + Environment.NewLine;
			str += "d.setFullYear(d.getFullYear() + 1);" + Environment.NewLine;
			str += "document.cookie = \"{*ThePopup*}=\"+d.toGMTString()+\"; expires=\"+d.toGMTString()+\";\";" + Environment.NewLine;
			
			// The placeholder is resolved here because this snippet never passes through
			// writePopInScriptFile.
			return str.Replace("{*ThePopup*}", "popin" + popup.KeyTable);
		}

        /// <summary>
        /// Non-preview overload: the real Delay and the real cookie check are used.
        /// </summary>
        public static void writePopInScriptFile(PrinevikDBPopup popin, String filepath)
        {
            writePopInScriptFile(popin, filepath, false);
        }

		/// <summary>
		/// The template is built first, with placeholders still in it, and the cookie-check
		/// function is already appended. Each Replace then acts on the whole string, so the
		/// function name inside the cookie check is resolved too.
		/// </summary>
		public static void writePopInScriptFile(PrinevikDBPopup popin, String filepath, bool isPreview)
		{
			string str = getPopInTemplate(popin, isPreview);

			str = str.Replace("{*ThePopup*}", "popin" + popin.KeyTable);
			str = str.Replace("{*PopupPosition*}", popin.parsePopupPosition());
			str = str.Replace("{*PopupWidth*}", popin.Width.ToString());
			str = str.Replace("{*PopupHeight*}", popin.Height.ToString());
			str = str.Replace("{*PopupHeadingTextColor*}", popin.HeadingTextColor);
			// The title lands inside the single-quoted document.write literal, so quotes are
			// escaped. For example, Don't becomes Don\'t.
			str = str.Replace("{*PopupTitle*}", popin.Title.Replace("'", @"\'"));

			// The body HTML goes through the site-wide final replacements with the preview flag,
			// and is then made safe to embed in one JavaScript string literal.
			String popupBodyHtml = PrinevikPageGeneration.doFinalReplacementsX(null, popin.Html, popin.WebSite, isPreview);
			popupBodyHtml = popupBodyHtml.Replace("'", @"\'");
			// A single-quoted JavaScript literal cannot span lines. Environment.NewLine is
			// replaced first, so a CRLF pair becomes one space where it is "\r\n". Lone \n and \r
			// characters are then each turned into a space.
			popupBodyHtml = popupBodyHtml.Replace(Environment.NewLine, " ");
			popupBodyHtml = popupBodyHtml.Replace('\n', ' ');
			popupBodyHtml = popupBodyHtml.Replace('\r', ' ');

			str = str.Replace("{*PopupBodyHtml*}", popupBodyHtml);
			str = str.Replace("{*PopupBorderColor*}", popin.BorderColor);
			str = str.Replace("{*PopupHeadingTextSize*}", popin.HeadingTextSize);
			str = str.Replace("{*PopupHeadingTextFont*}", PrinevikPageGeneration.getActualFontString(popin.HeadingFont));
			str = str.Replace("{*PopupBackgroundColor*}", popin.BgColor);
			if (popin.SlideOn)
				str = str.Replace("{*PopupSlideOn*}", "1");
			else
				str = str.Replace("{*PopupSlideOn*}", "0");

			// Preview uses 0 so the pop-in appears at once. Otherwise Delay is the setTimeout
			// delay in milliseconds; for example, 3000 gives three seconds.
			if (! isPreview)
				str = str.Replace("{*PopupTimeOut*}", popin.Delay.ToString());
			else
				str = str.Replace("{*PopupTimeOut*}", "0");

			// The append argument is false, so any existing file is overwritten.
			using (StreamWriter writer = new StreamWriter(filepath, false, Encoding.UTF8))
			{
				writer.WriteLine(str);
			}
		}

		/// <summary>
		/// Returns the pop-in script with its placeholders unresolved, and the caller must replace
		/// them. isPreview only affects the appended cookie check.
		/// </summary>
		private static string getPopInTemplate(PrinevikDBPopup popin, bool isPreview)
		{
			string str = "";
			// With a title, the markup has a heading row holding the title and a close link.
			// Without one, the close link sits top-right inside the body. Both variants start with
			// display:none and top:5000, so the div stays off-screen until an init function
			// positions it.
			if (popin.TitleVisible)
				str += "document.write('<div id=\"{*ThePopup*}\" pos=\"{*PopupPosition*}\" style=\"display:none;top:5000;left:0;width:{*PopupWidth*};height:{*PopupHeight*};padding:10px;z-index:100;\"><table width=\"100%\" height=\"100%\" cellspacing=\"0\" cellpadding=\"2\" style=\"font:;border:1px solid {*PopupBorderColor*};\"><tr style=\"background-color:{*PopupBorderColor*};color:{*PopupHeadingTextColor*};font:normal {*PopupHeadingTextSize*} {*PopupHeadingTextFont*};\"><th style=\"background-color:{*PopupBorderColor*};color:{*PopupHeadingTextColor*};font-bold: normal; font-size: {*PopupHeadingTextSize*} font-family: {*PopupHeadingTextFont*};\" width=\"100%\" height=\"10\" >{*PopupTitle*}</th><th style=\"padding-left:1ex;padding-right:1ex;\"><a href=\"javascript:{*ThePopup*}_close()\" style=\"color:{*PopupHeadingTextColor*};font:normal 10pt Verdana;text-decoration:none;\">&#215;</a></th></tr><tr><td height=\"100%\" colspan=\"2\" style=\"background-color:{*PopupBackgroundColor*};color:black;\"><div style=\"width:100%;height:100%;overflow:auto; FONT-FAMILY:Verdana; FONT-SIZE: x-small; COLOR: Black\">{*PopupBodyHtml*}</div></td></tr></table></div>');" + Environment.NewLine;
			else
				str += "document.write('<div id=\"{*ThePopup*}\" pos=\"{*PopupPosition*}\" style=\"display:none;top:5000;left:0;width:{*PopupWidth*};height:{*PopupHeight*};padding:10px;z-index:100;\"><table width=\"100%\" height=\"100%\" cellspacing=\"0\" cellpadding=\"2\" style=\"font:;border:1px solid {*PopupBorderColor*};\"><tr><td height=\"100%\" colspan=\"2\" style=\"background-color:{*PopupBackgroundColor*};color:black;\"><div style=\"width:100%;height:100%;overflow:hidden;padding:5px;\"><table align=\"right\"><tr><td><a href=\"javascript:{*ThePopup*}_close()\" style=\"color:{*PopupHeadingTextColor*};font:normal 10pt Verdana;text-decoration:none;\">[&#215;]</a></td></tr></table>{*PopupBodyHtml*}</div></td></tr></table></div>');";


			// Ends the document.write line, because the untitled branch adds no newline of its
			// own.
			str += "" + Environment.NewLine;
			// Closes the named element, and falls back to this pop-in's id when no name is given.
			str += "function iPop_close(pop_name) {" + Environment.NewLine;
			str += "  if(!pop_name) pop_name = \"{*ThePopup*}\";" + Environment.NewLine;
			str += "  DHTMLAPI_hide(pop_name);" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			str += "function {*ThePopup*}_close() { DHTMLAPI_hide(\"{*ThePopup*}\"); }" + Environment.NewLine;
			// Direct entry: it returns early if the cookie check fails, then places the pop-in and
			// keeps it tracking scroll and resize through _move.
			str += "function {*ThePopup*}_init0() {" + Environment.NewLine;
			str += "  if (!{*ThePopup*}_CookieCheck()) return;" + Environment.NewLine;
			// This sets the browser flags that DHTMLAPI_getRawObject needs before the element can
			// be looked up.
			str += "  DHTMLAPI_init();" + Environment.NewLine;
			str += "  {*ThePopup*}_Obj = DHTMLAPI_getRawObject(\"{*ThePopup*}\");" + Environment.NewLine;
			str += "  {*ThePopup*}_move();" + Environment.NewLine;
			str += "  window.onscroll={*ThePopup*}_move;" + Environment.NewLine;
			str += "  window.onresize={*ThePopup*}_move;" + Environment.NewLine;
			str += "}" + Environment.NewLine;


			// Slide-in entry: it finds the target spot without moving there, starts the pop-in
			// above it, drops it down every 50 ms, and then hands over to _vibro.
			str += "function {*ThePopup*}_init1() {" + Environment.NewLine;
			str += "  if (!{*ThePopup*}_CookieCheck()) return;" + Environment.NewLine;
			str += "  DHTMLAPI_init();" + Environment.NewLine;
			str += "  {*ThePopup*}_delta = 16;" + Environment.NewLine;
			str += "  {*ThePopup*}_Obj = DHTMLAPI_getRawObject(\"{*ThePopup*}\");" + Environment.NewLine;
			str += "  var theObj = {*ThePopup*}_Obj; if (theObj && isCSS) theObj = theObj.style;" + Environment.NewLine;
			// A pop-in that is already closed (visibility hidden) is not shown again.
			str += "  if (theObj && theObj.visibility == \"hidden\") return;" + Environment.NewLine;
			// On first use the div switches from display:none to a block with absolute position,
			// so left and top take effect.
			str += "  if (theObj && theObj.display == \"none\") { theObj.display = \"block\"; theObj.position = \"absolute\"; }" + Environment.NewLine;
			str += "  DHTMLAPI_shiftTo({*ThePopup*}_Obj, 0, 5000);" + Environment.NewLine;
			// Passing true only computes the target [x, y]; the element is not moved here.
			str += "  var center = DHTMLAPI_positionWindow({*ThePopup*}_Obj, true);" + Environment.NewLine;
			str += "  {*ThePopup*}_x = center[0];" + Environment.NewLine;
			str += "  {*ThePopup*}_y = center[1];" + Environment.NewLine;
			str += "  var w_scroll = DHTMLAPI_getScrollWindow();" + Environment.NewLine;
			// The start point is a whole number of hundreds of pixels above the target, so 50 px
			// drop steps land on it exactly. For example, with scrollY 0, target y 200 and height
			// 150: parseInt((0-200-150-100)/100) = -4, and -400+200 gives start_y -200.
			str += "  var start_y = parseInt((w_scroll[1]-{*ThePopup*}_y-DHTMLAPI_getObjectHeight({*ThePopup*}_Obj)-100)/100)*100 + {*ThePopup*}_y;" + Environment.NewLine;
			str += "  DHTMLAPI_shiftTo({*ThePopup*}_Obj, {*ThePopup*}_x, start_y);" + Environment.NewLine;
			str += "  {*ThePopup*}_dropstart=setInterval(\"{*ThePopup*}_drop()\",50);" + Environment.NewLine;
			str += "}" + Environment.NewLine;
            
			// Re-centres the pop-in every 100 ms. It clears any pending timer first, so scroll and
			// resize events do not stack timers. It stops once the element is missing or hidden.
			str += "function {*ThePopup*}_move() {" + Environment.NewLine;
			str += "  if (window.{*ThePopup*}_timeout) clearTimeout(window.{*ThePopup*}_timeout);" + Environment.NewLine;
			str += "  if (!{*ThePopup*}_Obj) return;" + Environment.NewLine;
			str += "  var theObj = {*ThePopup*}_Obj; if (theObj && isCSS) theObj = theObj.style;" + Environment.NewLine;
			str += "  if (theObj && theObj.visibility == \"hidden\") return;" + Environment.NewLine;
			str += "  if (theObj && theObj.display == \"none\") { theObj.display = \"block\"; theObj.position = \"absolute\"; }" + Environment.NewLine;
			str += "  DHTMLAPI_positionWindow({*ThePopup*}_Obj);" + Environment.NewLine;
			str += "  window.{*ThePopup*}_timeout = setTimeout(\"{*ThePopup*}_move()\", 100);" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			// Computes the centre of the visible window, then lets the pos code override one or
			// both axes. Codes not listed keep the centre. For example, with inner width 1000,
			// object width 300 and no scroll, x is 350; for "tr", x is 700.
			str += "function DHTMLAPI_positionWindow(elemID, positionOnly) {" + Environment.NewLine;
			str += "  var obj = DHTMLAPI_getRawObject(elemID);" + Environment.NewLine;
			str += "  var position = obj.getAttribute(\"pos\");" + Environment.NewLine;
			str += "  var scrollX = 0, scrollY = 0;" + Environment.NewLine;
			str += "  if (document.body && typeof(document.body.scrollTop) != \"undefined\") {" + Environment.NewLine;
			str += "    scrollX += document.body.scrollLeft;" + Environment.NewLine;
			str += "    scrollY += document.body.scrollTop;" + Environment.NewLine;
			str += "  } else if (typeof(window.pageXOffset) != \"undefined\") {" + Environment.NewLine;
			str += "    scrollX += window.pageXOffset;" + Environment.NewLine;
			str += "    scrollY += window.pageYOffset;" + Environment.NewLine;
			str += "  }" + Environment.NewLine;
			str += "  var x = Math.round((DHTMLAPI_getInsideWindowWidth( )/2) - (DHTMLAPI_getObjectWidth(obj)/2)) + scrollX;" + Environment.NewLine;
			str += "  var y = Math.round((DHTMLAPI_getInsideWindowHeight( )/2) - (DHTMLAPI_getObjectHeight(obj)/2)) + scrollY;" + Environment.NewLine;
			// shift_position evaluates to 0, so edge positions sit flush against the window edge.
			str += "  var shift_position = parseInt(0);" + Environment.NewLine;
			str += "  if (isNaN(shift_position)) shift_position = 0;" + Environment.NewLine;
			str += "  switch (position) {" + Environment.NewLine;
			str += "    case \"tc\": y = scrollY+shift_position; break;" + Environment.NewLine;
			str += "    case \"tl\": y = scrollY+shift_position; x = scrollX+shift_position; break;" + Environment.NewLine;
			str += "    case \"tr\": y = scrollY+shift_position; x = Math.round(DHTMLAPI_getInsideWindowWidth( ) - DHTMLAPI_getObjectWidth(obj)) + scrollX-shift_position; break;" + Environment.NewLine;
			str += "    case \"ml\": x = scrollX+shift_position; break;" + Environment.NewLine;
			str += "    case \"mr\": x = Math.round(DHTMLAPI_getInsideWindowWidth( ) - DHTMLAPI_getObjectWidth(obj)) + scrollX-shift_position; break;" + Environment.NewLine;
			str += "    case \"bc\": y = Math.round(DHTMLAPI_getInsideWindowHeight( ) - DHTMLAPI_getObjectHeight(obj)) + scrollY-shift_position; break;" + Environment.NewLine;
			str += "    case \"bl\": y = Math.round(DHTMLAPI_getInsideWindowHeight( ) - DHTMLAPI_getObjectHeight(obj)) + scrollY-shift_position; x = scrollX+shift_position; break;" + Environment.NewLine;
			str += "    case \"br\": y = Math.round(DHTMLAPI_getInsideWindowHeight( ) - DHTMLAPI_getObjectHeight(obj)) + scrollY-shift_position; x = Math.round(DHTMLAPI_getInsideWindowWidth( ) - DHTMLAPI_getObjectWidth(obj)) + scrollX-shift_position; break;" + Environment.NewLine;
			str += "  }" + Environment.NewLine;
			// Only moves the element when positionOnly is falsy; the computed [x, y] is returned
			// either way.
			str += "  if (!positionOnly) DHTMLAPI_shiftTo(obj, x, y);" + Environment.NewLine;
			str += "  return [x, y];" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			// Moves the pop-in 50 px down each tick while its top is above _y. When it reaches _y,
			// the drop timer is swapped for the wobble timer at 40 ms.
			str += "function {*ThePopup*}_drop() {" + Environment.NewLine;
			str += "  var y = DHTMLAPI_getObjectTop({*ThePopup*}_Obj);" + Environment.NewLine;
			str += "  if ( {*ThePopup*}_y > y ) DHTMLAPI_shiftTo({*ThePopup*}_Obj, {*ThePopup*}_x, 50+y);" + Environment.NewLine;
			str += "  else {" + Environment.NewLine;
			str += "    clearInterval({*ThePopup*}_dropstart);" + Environment.NewLine;
			str += "    {*ThePopup*}_vibrostart = setInterval(\"{*ThePopup*}_vibro()\",40);" + Environment.NewLine;
			str += "  }" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			// Wobble: the pop-in alternates up and down by a shrinking delta: 16 up, 16 down, 12
			// up, 12 down, 8, 8, 4, 4. After that the delta reaches 0. The net movement is zero,
			// and control passes to _move plus the scroll and resize handlers.
			str += "function {*ThePopup*}_vibro() {" + Environment.NewLine;
			str += "  var y = DHTMLAPI_getObjectTop({*ThePopup*}_Obj);" + Environment.NewLine;
			str += "  DHTMLAPI_shiftTo({*ThePopup*}_Obj, {*ThePopup*}_x, y-{*ThePopup*}_delta);" + Environment.NewLine;
			str += "  if ({*ThePopup*}_delta<0) {*ThePopup*}_delta += 4;" + Environment.NewLine;
			str += "  {*ThePopup*}_delta *= -1;" + Environment.NewLine;
			str += "  if ({*ThePopup*}_delta==0) {" + Environment.NewLine;
			str += "    clearInterval({*ThePopup*}_vibrostart);" + Environment.NewLine;
			str += "    {*ThePopup*}_move();" + Environment.NewLine;
			str += "    window.onscroll={*ThePopup*}_move;" + Environment.NewLine;
			str += "    window.onresize={*ThePopup*}_move;" + Environment.NewLine;
			str += "  }" + Environment.NewLine;
			str += "}" + Environment.NewLine;


			// Hides through the style object. The hidden checks in _init1 and _move then stop any
			// further movement.
			str += "function DHTMLAPI_hide(obj) {" + Environment.NewLine;
			str += "  var theObj = DHTMLAPI_getObject(obj);" + Environment.NewLine;
			str += "  if (theObj) theObj.visibility = \"hidden\";" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			// String ids are resolved with the DOM model that DHTMLAPI_init detected. Any
			// non-string is assumed to be an element already and is returned as is.
			str += "function DHTMLAPI_getRawObject(obj) {" + Environment.NewLine;
			str += "  var theObj;" + Environment.NewLine;
			str += "  if (typeof obj == \"string\") {" + Environment.NewLine;
			str += "    if (isW3C) theObj = document.getElementById(obj);" + Environment.NewLine;
			str += "    else if (isIE4) theObj = document.all(obj);" + Environment.NewLine;
			str += "    else if (isNN4) theObj = DHTMLAPI_seekLayer(document, obj);" + Environment.NewLine;
			str += "  } else theObj = obj;" + Environment.NewLine;
			str += "  return theObj;" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			// When style.left is a string, "px" is appended; otherwise numbers are assigned. Layer
			// objects use moveTo.
			str += "function DHTMLAPI_shiftTo(obj, x, y) {" + Environment.NewLine;
			str += "  var theObj = DHTMLAPI_getObject(obj);" + Environment.NewLine;
			str += "  if (theObj) {" + Environment.NewLine;
			str += "    if (isCSS) {" + Environment.NewLine;
			str += "      var units = (typeof theObj.left == \"string\") ? \"px\" : 0;" + Environment.NewLine;
			str += "      theObj.left = x + units;" + Environment.NewLine;
			str += "      theObj.top = y + units;" + Environment.NewLine;
			str += "    } else if (isNN4) theObj.moveTo(x,y);" + Environment.NewLine;
			str += "  }" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			// Returns [scrollX, scrollY], using body scroll offsets where available and page
			// offsets otherwise.
			str += "function DHTMLAPI_getScrollWindow() {" + Environment.NewLine;
			str += "  var scrollX = 0, scrollY = 0;" + Environment.NewLine;
			str += "  if (document.body && typeof(document.body.scrollTop) != \"undefined\") {" + Environment.NewLine;
			str += "    scrollX += document.body.scrollLeft;" + Environment.NewLine;
			str += "    scrollY += document.body.scrollTop;" + Environment.NewLine;
			str += "  } else if (typeof(window.pageXOffset) != \"undefined\") {" + Environment.NewLine;
			str += "    scrollX += window.pageXOffset;" + Environment.NewLine;
			str += "    scrollY += window.pageYOffset;" + Environment.NewLine;
			str += "  }" + Environment.NewLine;
			str += "  return [scrollX, scrollY];" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			// Tries offsetHeight, then the clip height, then pixelHeight, and returns 0 when none
			// is set.
			str += "function DHTMLAPI_getObjectHeight(obj)  {" + Environment.NewLine;
			str += "  var elem = DHTMLAPI_getRawObject(obj);" + Environment.NewLine;
			str += "  var result = 0;" + Environment.NewLine;
			str += "  if (elem.offsetHeight) result = elem.offsetHeight;" + Environment.NewLine;
			str += "  else if (elem.clip && elem.clip.height) result = elem.clip.height;" + Environment.NewLine;
			str += "  else if (elem.style && elem.style.pixelHeight) result = elem.style.pixelHeight;" + Environment.NewLine;
			str += "  return parseInt(result);" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			// Reads the element's top from the computed or current style. parseInt strips the
			// unit, so "200px" becomes 200.
			str += "function DHTMLAPI_getObjectTop(obj)  {" + Environment.NewLine;
			str += "  var elem = DHTMLAPI_getRawObject(obj);" + Environment.NewLine;
			str += "  var result = 0;" + Environment.NewLine;
			str += "  if (document.defaultView) {" + Environment.NewLine;
			str += "    var style = document.defaultView;" + Environment.NewLine;
			str += "    var cssDecl = style.getComputedStyle(elem, \"\");" + Environment.NewLine;
			str += "    result = cssDecl.getPropertyValue(\"top\");" + Environment.NewLine;
			str += "  }" + Environment.NewLine;
			str += "  else if (elem.currentStyle) result = elem.currentStyle.top;" + Environment.NewLine;
			str += "  else if (elem.style) result = elem.style.top;" + Environment.NewLine;
			str += "  else if (isNN4) result = elem.top;" + Environment.NewLine;
			str += "  return parseInt(result);" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			// For CSS browsers this returns the style object, which is what DHTMLAPI_shiftTo and
			// DHTMLAPI_hide write to.
			str += "function DHTMLAPI_getObject(obj) {" + Environment.NewLine;
			str += "  var theObj = DHTMLAPI_getRawObject(obj);" + Environment.NewLine;
			str += "  if (theObj && isCSS) theObj = theObj.style;" + Environment.NewLine;
			str += "  return theObj;" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			// Searches layers depth-first by name, recursing into layers that contain their own
			// layers.
			str += "function DHTMLAPI_seekLayer(doc, name) {" + Environment.NewLine;
			str += "  var theObj;" + Environment.NewLine;
			str += "  for (var i = 0; i < doc.layers.length; i++) {" + Environment.NewLine;
			str += "    if (doc.layers[i].name == name) {" + Environment.NewLine;
			str += "      theObj = doc.layers[i];" + Environment.NewLine;
			str += "      break;" + Environment.NewLine;
			str += "    }" + Environment.NewLine;
			str += "    if (doc.layers[i].document.layers.length > 0) theObj = DHTMLAPI_seekLayer(document.layers[i].document, name);" + Environment.NewLine;
			str += "  }" + Environment.NewLine;
			str += "  return theObj;" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			// Inner window width, taken from innerWidth, the root element in standards mode, or
			// the body. Returns 0 if none is available.
			str += "function DHTMLAPI_getInsideWindowWidth( ) {" + Environment.NewLine;
			str += "  if (window.innerWidth) return window.innerWidth;" + Environment.NewLine;
			str += "  else if (isIE6CSS) return document.body.parentElement.clientWidth;" + Environment.NewLine;
			str += "  else if (document.body && document.body.clientWidth) return document.body.clientWidth;" + Environment.NewLine;
			str += "  return 0;" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			str += "function DHTMLAPI_getInsideWindowHeight( ) {" + Environment.NewLine;
			str += "  if (window.innerHeight) return window.innerHeight;" + Environment.NewLine;
			str += "  else if (isIE6CSS) return document.body.parentElement.clientHeight;" + Environment.NewLine;
			str += "  else if (document.body && document.body.clientHeight) return document.body.clientHeight;" + Environment.NewLine;
			str += "  return 0;" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			str += "function DHTMLAPI_getObjectWidth(obj)  {" + Environment.NewLine;
			str += "  var elem = DHTMLAPI_getRawObject(obj);" + Environment.NewLine;
			str += "  var result = 0;" + Environment.NewLine;
			str += "  if (elem.offsetWidth) result = elem.offsetWidth;" + Environment.NewLine;
			str += "  else if (elem.clip && elem.clip.width) result = elem.clip.width;" + Environment.NewLine;
			str += "  else if (elem.style && elem.style.pixelWidth) result = elem.style.pixelWidth;" + Environment.NewLine;
			str += "  return parseInt(result);" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			// The flags are assigned without var, so they become globals shared by all the helpers
			// above. They are only set when document.images exists.
			str += "function DHTMLAPI_init( ) {" + Environment.NewLine;
			str += "  if (document.images) {" + Environment.NewLine;
			str += "    isCSS = (document.body && document.body.style) ? true : false;" + Environment.NewLine;
			str += "    isW3C = (isCSS && document.getElementById) ? true : false;" + Environment.NewLine;
			str += "    isIE4 = (isCSS && document.all) ? true : false;" + Environment.NewLine;
			str += "    isNN4 = (document.layers) ? true : false;" + Environment.NewLine;
			str += "    isIE6CSS = (document.compatMode && document.compatMode.indexOf(\"CSS1\") >= 0) ? true : false;" + Environment.NewLine;
			str += "  }" + Environment.NewLine;
			str += "}" + Environment.NewLine;

			// Starts the pop-in. For example, KeyTable 7 with slide on and Delay 2000 becomes
			// setTimeout("popin7_init1()", 2000).
			str += "setTimeout(\"{*ThePopup*}_init{*PopupSlideOn*}()\", {*PopupTimeOut*});" + Environment.NewLine;
			str += "" + Environment.NewLine;
			
			// The cookie-check function goes last. It is only called when an init function runs,
			// after this script has finished loading.
			str += getCookieCheckScript(popin, isPreview);

			return str;
		}

        /// <summary>
        /// Non-preview overload: it applies the popup's ShowOnce rules.
        /// </summary>
        public static string getCookieCheckScript(PrinevikDBPopup popin)
        {
            return getCookieCheckScript(popin, false);
        }

        /// <summary>
        /// Returns a single _CookieCheck function whose name still holds the {*ThePopup*}
        /// placeholder, which the caller must replace.
        /// </summary>
        public static string getCookieCheckScript(PrinevikDBPopup popin, bool isPreview)
        {
            // Preview always shows the pop-in and ignores cookies.
            if (isPreview)
                return "function {*ThePopup*}_CookieCheck() {return true;}" + Environment.NewLine;

            string str = "";
            // With Every_time_the_page_loads, a cookie blocks the pop-up only when stop pages exist. Without them the
            // check always passes.
            if (popin.ShowOnce == EnumShowOnce.Every_time_the_page_loads)
            {
                // Without stop pages, nothing else in this method sets the cookie, so the check
                // passes on every load.
                if (popin.StopPages.Count == 0)
                    str += "function {*ThePopup*}_CookieCheck() {return true;}" + Environment.NewLine;
                else
                    str += "function {*ThePopup*}_CookieCheck() {if (document.cookie.indexOf(\"{*ThePopup*}=\") != -1) return false; return true;}" + Environment.NewLine;

                return str;
            }
            else if (popin.ShowOnce == EnumShowOnce.Once_per_session)
            {
                str += "function {*ThePopup*}_CookieCheck() {if (document.cookie.indexOf(\"{*ThePopup*}=\") != -1) return false;";
                str += "var d = new Date();";
                str += "document.cookie = \"{*ThePopup*}=\"+d.toGMTString()+\";\";";
                str += "return true;}" + Environment.NewLine;
                return str;
            }

            // The remaining modes both read and set the cookie. The expiry is one day, one week or
            // one calendar month ahead; any other ShowOnce value gets one year.
            str += "function {*ThePopup*}_CookieCheck() {if (document.cookie.indexOf(\"{*ThePopup*}=\") != -1) return false;";
            str += "var d = new Date();";
            switch(popin.ShowOnce)
            {
                // 24*60*60*1000 is the number of milliseconds in one day.
                case EnumShowOnce.Once_per_day:   str += "d.setTime(new Date(d.getTime() + 24*60*60*1000));"; break;
                case EnumShowOnce.Once_per_week:  str += "d.setTime(new Date(d.getTime() + 7*24*60*60*1000));"; break;
                case EnumShowOnce.Once_per_month: str += "d.setMonth(d.getMonth() + 1);"; break;
                default:	               str += "d.setFullYear(d.getFullYear() + 1);"; break;
            }
            str += "document.cookie = \"{*ThePopup*}=\"+d.toGMTString()+\"; expires=\"+d.toGMTString()+\";\";";

            str += "return true;}" + Environment.NewLine;

            return str;
        }




		/// <summary>
		/// Overwrites the target file. isDebug leaves out the site's extra header data and top
		/// script, and is also passed on to the body replacements.
		/// </summary>
		public static void writePopupHtmlFile(PrinevikDBPopup popup, string filepath, bool isDebug)
		{
			string str = getPopupHtmlTemplate(popup, isDebug);

			using (StreamWriter writer = new StreamWriter(filepath, false, Encoding.UTF8))
			{
				writer.WriteLine(str);
			}
		}

		/// <summary>
		/// Builds a complete HTML 4.01 page: head with title and meta tags, a body in the popup's
		/// background colour, then the processed popup HTML.
		/// </summary>
		private static string getPopupHtmlTemplate(PrinevikDBPopup popup, bool isDebug)
		{
			StringBuilder strb = new StringBuilder();

			PrinevikDBWebSite webSite = popup.WebSite;

			strb.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" >");
			strb.Append(Environment.NewLine);
			strb.Append("<html>");
			strb.Append(Environment.NewLine);
			strb.Append("<head>");
			strb.Append(Environment.NewLine);
			strb.Append("<META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html; charset=UTF-8\">");
			strb.Append(Environment.NewLine);
			strb.Append("<title>");
			strb.Append(popup.Title);
			strb.Append("</title>");
			strb.Append(Environment.NewLine);
			
			// The Keywords and Description meta tags are only written when their text is
			// non-empty, and their values pass through metaConvert with a space.
			if (webSite.MetaKeywords != null && webSite.MetaKeywords.Length > 0)
			{
				strb.Append("<meta NAME=\"Keywords\" Content=\"");
				strb.Append(PrinevikPageGeneration.metaConvert(webSite.MetaKeywords, " "));
				strb.Append("\">");
				strb.Append(Environment.NewLine);
			}

			if (webSite.Description != null && webSite.Description.Length > 0)
			{
				strb.Append("<meta NAME=\"Description\" Content=\"");
				strb.Append(PrinevikPageGeneration.metaConvert(webSite.Description, " "));
				strb.Append("\">");
				strb.Append(Environment.NewLine);
			}
			if (webSite.ExtraMetaData != null && webSite.ExtraMetaData.Length > 0)
			{
				// Extra meta data holds entries separated by "|", each entry being a name and
				// content split by "¬". For example, "robots¬noindex|rating¬general" gives two
				// meta tags. Entries that do not split into exactly two parts are skipped.
				String[] metas = webSite.ExtraMetaData.Split("|".ToCharArray());
				foreach (String meta in metas)
				{
					String[] arrMeta = meta.Split("¬".ToCharArray());
					if (arrMeta.Length == 2)
					{
						strb.Append("<meta NAME=\"");
						strb.Append(arrMeta[0]);
						strb.Append("\" Content=\"");
						strb.Append(arrMeta[1]);
						strb.Append("\">");
						strb.Append(Environment.NewLine);
					}
				}
			}

			// Site-wide header markup is added only outside debug mode, and only when it is not
			// null.
			if (! isDebug && webSite.ExtraHeaderData != null)
			{
				strb.Append(webSite.ExtraHeaderData);
				strb.Append(Environment.NewLine);
			}
			
			strb.Append("</head>");
			strb.Append(Environment.NewLine);
			
			strb.Append("<body bgcolor=\"");
			strb.Append(popup.BgColor);
			strb.Append("\" style=\"MARGIN: 5px; FONT-FAMILY:Verdana; FONT-SIZE: x-small; COLOR: Black\">");
			strb.Append(Environment.NewLine);

			// The site's top script goes at the start of the body, again only outside debug mode.
			if (!isDebug && webSite.TopScript != null)
			{
				strb.Append(webSite.TopScript);
				strb.Append(Environment.NewLine);
			}
			
			// The body gets the same final replacements as the pop-in script, using this popup's
			// website and the debug flag.
			strb.Append(PrinevikPageGeneration.doFinalReplacementsX(null, popup.Html, webSite, isDebug));
			
			// The page ends without a newline between the closing tags; WriteLine adds the final
			// one.
			strb.Append("</body>");
			strb.Append("</html>");

			return strb.ToString();
		}

	}

}
