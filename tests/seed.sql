truncate checkins, buildingpersons, buildings, persons restart identity;
insert into persons (accountname, firstname, lastname, emailaddress, isbhvsv, isehbo, hasaed, isademlucht, leaderid) values
    ('jan', 'Jan', 'Jansen', 'jan@example.org', true, false, false, false, null),
    ('piet', 'Piet', 'Pietersen', 'piet@example.org', false, true, true, false, 1),
    ('klaas', 'Klaas', 'Klaassen', 'klaas@example.org', false, false, false, true, 1),
    ('marie', 'Marie', 'Maas', 'marie@example.org', false, false, false, false, 2);
insert into buildings (name, address, city, latitude, longitude) values
    ('Hoofdkantoor', 'Stationsplein 1', 'Utrecht', 52.0907, 5.1214),
    ('Depot', 'Kanaalweg 2', 'Utrecht', 52.1000, 5.1300),
    ('Vestiging', 'Dam 1', 'Amsterdam', 52.3676, 4.9041);
insert into buildingpersons (buildingid, personid, isguest) values
    (1, 1, false), (3, 1, false), (2, 1, true), (1, 2, false), (2, 3, false), (1, 4, true);
insert into checkins (buildingid, personid, checkintype, checkouttime) values
    (1, 2, 'Teamlid', null), (1, 3, 'Teamlid', '2026-12-01 17:00'), (2, 1, 'Gast', null);
