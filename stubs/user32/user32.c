/*
 * Stand-in for Windows' user32.dll on these machines (Linux, X11).
 * It exports only the functions the program calls through DllImport, and does their work on the
 * X display named by DISPLAY: a window handle is an X window id, the top-level windows are the
 * children of the root window. Not part of the program; see README.md.
 */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/keysym.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>

typedef int BOOL;
typedef unsigned long HWND;
typedef struct { int left, top, right, bottom; } RECT;
typedef BOOL (*WNDENUMPROC)(HWND, void *);

/* One display of our own, used only under this lock, so the UI thread and timer threads may
 * call in at once. */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *display;
static int failed;
static XErrorHandler previous;

static int trap(Display *d, XErrorEvent *e)
{
	if (d == display)
	{
		failed = 1;
		return 0;
	}
	return previous ? previous(d, e) : 0;
}

/* Takes the lock and traps X errors on our display; NULL when no display can be opened. */
static Display *begin(void)
{
	pthread_mutex_lock(&lock);
	if (!display)
		display = XOpenDisplay(NULL);
	if (!display)
	{
		pthread_mutex_unlock(&lock);
		return NULL;
	}
	failed = 0;
	previous = XSetErrorHandler(trap);
	return display;
}

/* Releases what begin took; returns 1 when an X error came up in between. */
static int end(void)
{
	int result;
	XSync(display, False);
	XSetErrorHandler(previous);
	result = failed;
	pthread_mutex_unlock(&lock);
	return result;
}

/* The child of the root window that holds w, or 0. */
static Window toplevel(Display *d, Window w)
{
	Window root, parent, *children;
	unsigned int count;
	while (w != None && w != PointerRoot)
	{
		if (!XQueryTree(d, w, &root, &parent, &children, &count))
			return 0;
		if (children)
			XFree(children);
		if (parent == root)
			return w;
		w = parent;
	}
	return 0;
}

HWND SetParent(HWND child, HWND parent)
{
	Window root, old = 0, *children;
	unsigned int count;
	Display *d = begin();
	(void)parent;
	if (!d)
		return 0;
	/* Only the desktop is asked for as the new parent: the window stays where it is. */
	if (XQueryTree(d, child, &root, &old, &children, &count) && children)
		XFree(children);
	return end() ? 0 : old;
}

/* Hot keys: a table of registrations in this process. No WM_HOTKEY is sent. */
#define MAX_HOTKEYS 256
static struct { HWND window; int id; unsigned int modifiers, key; } hotkeys[MAX_HOTKEYS];
static int hotkeyCount;

BOOL RegisterHotKey(HWND window, int id, unsigned int modifiers, unsigned int key)
{
	int i;
	BOOL result = 0;
	pthread_mutex_lock(&lock);
	for (i = 0; i < hotkeyCount; i++)
		if ((hotkeys[i].modifiers & ~0x4000u) == (modifiers & ~0x4000u) && hotkeys[i].key == key)
			break;
	if (i == hotkeyCount && hotkeyCount < MAX_HOTKEYS)
	{
		hotkeys[hotkeyCount].window = window;
		hotkeys[hotkeyCount].id = id;
		hotkeys[hotkeyCount].modifiers = modifiers;
		hotkeys[hotkeyCount].key = key;
		hotkeyCount++;
		result = 1;
	}
	pthread_mutex_unlock(&lock);
	return result;
}

BOOL UnregisterHotKey(HWND window, int id)
{
	int i;
	BOOL result = 0;
	pthread_mutex_lock(&lock);
	for (i = 0; i < hotkeyCount; i++)
		if (hotkeys[i].window == window && hotkeys[i].id == id)
		{
			hotkeys[i] = hotkeys[--hotkeyCount];
			result = 1;
			break;
		}
	pthread_mutex_unlock(&lock);
	return result;
}

/* Virtual-key code to the X key symbols that stand for it. */
static int keysyms(int vk, KeySym *out)
{
	if ((vk >= 'A' && vk <= 'Z') || (vk >= '0' && vk <= '9'))
	{
		out[0] = vk >= 'A' ? (KeySym)(XK_a + vk - 'A') : (KeySym)vk;
		return 1;
	}
	if (vk >= 0x70 && vk <= 0x7B)
	{
		out[0] = XK_F1 + vk - 0x70;
		return 1;
	}
	switch (vk)
	{
		case 0x2C: out[0] = XK_Print; return 1;
		case 0x10: out[0] = XK_Shift_L; out[1] = XK_Shift_R; return 2;
		case 0xA0: out[0] = XK_Shift_L; return 1;
		case 0xA1: out[0] = XK_Shift_R; return 1;
		case 0x11: out[0] = XK_Control_L; out[1] = XK_Control_R; return 2;
		case 0xA2: out[0] = XK_Control_L; return 1;
		case 0xA3: out[0] = XK_Control_R; return 1;
		case 0x12: out[0] = XK_Alt_L; out[1] = XK_Alt_R; return 2;
		case 0xA4: out[0] = XK_Alt_L; return 1;
		case 0xA5: out[0] = XK_Alt_R; return 1;
		case 0x5B: out[0] = XK_Super_L; return 1;
		case 0x5C: out[0] = XK_Super_R; return 1;
	}
	return 0;
}

short GetAsyncKeyState(int vk)
{
	char keys[32];
	KeySym syms[2];
	int i, n = keysyms(vk, syms), down = 0;
	Display *d = begin();
	if (!d)
		return 0;
	XQueryKeymap(d, keys);
	for (i = 0; i < n; i++)
	{
		KeyCode code = XKeysymToKeycode(d, syms[i]);
		if (code && (keys[code / 8] & (1 << (code % 8))))
			down = 1;
	}
	end();
	return down ? (short)0x8000 : 0;
}

BOOL EnumWindows(WNDENUMPROC callback, void *param)
{
	Window root, parent, *children = NULL, *copy = NULL;
	unsigned int count = 0, i;
	Display *d = begin();
	if (!d)
		return 0;
	if (XQueryTree(d, DefaultRootWindow(d), &root, &parent, &children, &count) && count)
	{
		copy = malloc(count * sizeof(Window));
		if (copy)
			memcpy(copy, children, count * sizeof(Window));
	}
	if (children)
		XFree(children);
	end();
	/* The callback calls back in, so the lock is free while it runs. */
	for (i = 0; copy && i < count; i++)
		if (!callback(copy[i], param))
			break;
	free(copy);
	return 1;
}

BOOL IsWindowVisible(HWND window)
{
	XWindowAttributes attributes;
	int ok;
	Display *d = begin();
	if (!d)
		return 0;
	ok = XGetWindowAttributes(d, window, &attributes);
	return !end() && ok && attributes.map_state == IsViewable;
}

BOOL IsWindow(HWND window)
{
	XWindowAttributes attributes;
	int ok;
	Display *d;
	if (!window)
		return 0;
	d = begin();
	if (!d)
		return 0;
	ok = XGetWindowAttributes(d, window, &attributes);
	return !end() && ok;
}

/* Title as UTF-8 (_NET_WM_NAME, else WM_NAME), cut to fit count bytes with its NUL. */
int GetWindowText(HWND window, char *text, int count)
{
	Atom type, name = None;
	int format, length = 0;
	unsigned long items = 0, after;
	unsigned char *value = NULL;
	Display *d;
	if (count <= 0)
		return 0;
	text[0] = 0;
	d = begin();
	if (!d)
		return 0;
	name = XInternAtom(d, "_NET_WM_NAME", False);
	if (XGetWindowProperty(d, window, name, 0, 4096, False, AnyPropertyType, &type, &format, &items, &after, &value) != Success || !value || !items)
	{
		if (value)
			XFree(value);
		value = NULL;
		if (XGetWindowProperty(d, window, XA_WM_NAME, 0, 4096, False, AnyPropertyType, &type, &format, &items, &after, &value) != Success)
			value = NULL;
	}
	if (!end() && value && format == 8)
	{
		length = (int)items < count - 1 ? (int)items : count - 1;
		while (length > 0 && length < (int)items && (value[length] & 0xC0) == 0x80)
			length--;
		memcpy(text, value, length);
		text[length] = 0;
	}
	if (value)
		XFree(value);
	return length;
}

HWND GetForegroundWindow(void)
{
	Window focus = 0;
	int revert;
	Display *d = begin();
	if (!d)
		return 0;
	XGetInputFocus(d, &focus, &revert);
	focus = toplevel(d, focus);
	return end() ? 0 : focus;
}

BOOL GetWindowRect(HWND window, RECT *rect)
{
	XWindowAttributes attributes;
	Window child;
	int x = 0, y = 0, ok;
	Display *d = begin();
	if (!d)
		return 0;
	ok = XGetWindowAttributes(d, window, &attributes)
		&& XTranslateCoordinates(d, window, attributes.root, 0, 0, &x, &y, &child);
	if (end() || !ok)
		return 0;
	rect->left = x;
	rect->top = y;
	rect->right = x + attributes.width;
	rect->bottom = y + attributes.height;
	return 1;
}
