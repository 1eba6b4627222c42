// Stand-in for the Android host API: each file says what it stands in for.
