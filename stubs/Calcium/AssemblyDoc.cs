// The Calcium framework, written from the callers in the five parts, with real behaviour.
