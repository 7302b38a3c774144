/* Shared macros of the native SDK stand-ins: each exported function ignores its arguments
   (x86-64 passes them in registers) and answers as the SDK does with no device attached. */
#define ANSWER(value, name) long name(void) { return (long)(value); }
#define NOTHING(name) void name(void) { }
