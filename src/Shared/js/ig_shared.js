// Helpers that the library's client scripts share.

// Calls the client function named name, when there is one, with the arguments in args, and
// tells whether it cancelled by returning false.
function ig_fireEvent(name, args)
{
	var handler = name ? window[name] : null;
	return typeof handler == "function" && handler.apply(null, args) === false;
}
